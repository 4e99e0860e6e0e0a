// Stand-in for the Revit API (Autodesk.Revit.DB.Transaction), which only Revit itself provides:
// the one open transaction of a document, in which alone the document changes. Rolled back, or
// disposed while still open, it undoes its changes.
using System;

namespace Autodesk.Revit.DB
{
    public enum TransactionStatus
    {
        Uninitialized,
        Started,
        RolledBack,
        Committed
    }

    public class Transaction : IDisposable
    {
        private readonly Document _document;
        private TransactionStatus _status;

        public Transaction(Document document, string name)
        {
            _document = document;
        }

        /// <summary>Throws when the document already has an open transaction.</summary>
        public TransactionStatus Start()
        {
            _document.Begin();
            return _status = TransactionStatus.Started;
        }

        public TransactionStatus Commit() => End(TransactionStatus.Committed);

        public TransactionStatus RollBack() => End(TransactionStatus.RolledBack);

        public void Dispose()
        {
            if (_status == TransactionStatus.Started)
                RollBack();
        }

        private TransactionStatus End(TransactionStatus status)
        {
            if (_status != TransactionStatus.Started)
                throw new InvalidOperationException("The transaction has not been started.");
            _document.End(status == TransactionStatus.Committed);
            return _status = status;
        }
    }
}
