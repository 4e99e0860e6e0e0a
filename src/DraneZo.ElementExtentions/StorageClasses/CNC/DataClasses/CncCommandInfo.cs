/*
 * Holds one CNC command with its code, its position from the start or end, its length and its
 * tolerance. Setting any of the five properties raises PropertyChanged with that property's name,
 * so a bound view can refresh.
 */
using System.ComponentModel;

namespace DraneZo.ElementExtentions.StorageClasses.CNC.DataClasses
{
    public class CncCommandInfo : INotifyPropertyChanged
    {

        CncCommand command;
        double commandLength;
        double dimensionFromStartEnd;
        double commandTolerance;
        /// <summary>
        /// Starts as an empty string, so a parameterless instance reports an empty code instead of
        /// null.
        /// </summary>
        string commandCode = "";

        public CncCommandInfo() { }


        /// <summary>
        /// Assigns the fields directly, so no PropertyChanged events fire during construction.
        /// </summary>
        public CncCommandInfo(CncCommand command, string commandCode, double dimensionFromStartEnd, double commandLength, double commandTolerance )
        {
            this.command = command;
            this.commandCode = commandCode;
            this.dimensionFromStartEnd = dimensionFromStartEnd;
            this.commandLength = commandLength;
            this.commandTolerance = commandTolerance;
        }



        public CncCommand Command
        {
            get { return command; }
            // Every setter here raises the event even when the new value equals the old one, so
            // listeners may see repeat notifications.
            set { command = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Command))); }
        }


        public string CommandCode
        {
            get { return commandCode; }
            set { commandCode = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CommandCode))); }
        }

        public double DimensionFromStartEnd
        {
            get { return dimensionFromStartEnd; }
            set { dimensionFromStartEnd = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DimensionFromStartEnd))); }
        }


        public double CommandTolerance
        {
            get { return commandTolerance; }
            set { commandTolerance = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CommandTolerance))); }
        }

        public double CommandLength
        {
            get { return commandLength; }
            set { commandLength = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CommandLength))); }
        }


        /// <summary>
        /// Stays null until a listener subscribes; the setters skip the call in that case.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
