/*
 * Declares contracts for obtaining values: parameterless providers (synchronous, asynchronous, or
 * with a settable message), providers computed from one to three input items, and setters that
 * write a value into an item.
 */
using System.Threading.Tasks;

namespace DraneZo.Common.ValueProviders.Interfaces
{
    public interface IValueGeterAndSetter<T, TSource, TValue> : IValueProvider<T, TValue>, IValueSetter<T, TValue>
    {
        /// <summary>
        /// Supplies a TSource derived from the same item type T that the value is read from and
        /// written to.
        /// </summary>
        IValueProvider<T, TSource> ParameterProvider { get; set; }
    }

    public interface IProviderAsync<T>
    {
        Task<T> Provide();
    }

    public interface IProvider<T>
    {
        T Provide();
    }
    public interface IProviderWithMessage<T> : IProvider<T>
    {
        string Message { get; set; }
    }

    public interface IValueSetter<T, TValue>
    {
        bool SetValue(T item, TValue value);
    }
    public interface IValueProvider<T, TValue>
    {
        TValue Provide(T item);
    }
    
    public interface IValueProvider<T, Y, TValue>
    {
        TValue Provide(T tItem, Y yItem);
    }
    public interface IValueProvider<T, Y, X, TValue>
    {
        TValue Provide(T tItem, Y yItem, X xItem);
    }

}
