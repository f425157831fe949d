/*
 * Holds one recorded input event: its kind, its mouse or key arguments and the delay since the
 * previous event. ToString flattens these into three '¤'-separated fields, with the arguments
 * written as '|'-separated fields. Mouse arguments are encoded here and key arguments through
 * EventHelper. FromString splits the same layout and rebuilds each field, so the writer and reader
 * must change together. The parameterless constructor lets FromString fill an empty instance.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Indicator
{
    [Serializable]
    public enum MacroEventType
    {
        MouseMove, MouseDown, MouseUp, MouseWheel, KeyDown, KeyUp
    }

    [Serializable]
    public class MacroEvent
    {
        public MacroEventType intMacroEventType;
        /// <summary>
        /// Expected to hold a MouseEventArgs or a KeyEventArgs; any other value is written as an
        /// empty string and read back as null.
        /// </summary>
        public EventArgs intEventArgs;
        public int TimeSinceLastEvent;

        public MacroEvent()
        {
        }

        public MacroEvent(MacroEventType macroEventType, EventArgs eventArgs, int timeSinceLastEvent)
        {
            intMacroEventType = macroEventType;
            intEventArgs = eventArgs;
            TimeSinceLastEvent = timeSinceLastEvent;
        }

        /// <summary>
        /// The mouse layout is "M|X|Y|Button|Clicks|Delta", so a left click at (10,20) gives
        /// "M|10|20|Left|1|0".
        /// </summary>
        private string GetEventArgsAsString(EventArgs aArgs)
        {
            StringBuilder sb = new StringBuilder("");

            if (aArgs is MouseEventArgs)
            {
                MouseEventArgs a = aArgs as MouseEventArgs;
                //Say that its a mouse event
                sb.Append("M");
                sb.Append("|");

                //X_position 
                sb.Append(a.X.ToString());
                sb.Append("|");

                //Y_position
                sb.Append(a.Y.ToString());
                sb.Append("|");


                //Button 
                sb.Append(a.Button.ToString());
                sb.Append("|");

                //Clicks
                sb.Append(a.Clicks.ToString());
                sb.Append("|");

                //Delta
                sb.Append(a.Delta.ToString());
            }

            // Key arguments return early with EventHelper's "K|Alt|Control|Shift|KeyValue" layout,
            // so that helper's reader can parse them back.
            if (aArgs is KeyEventArgs)
            {
                return EventHelper.KeyEventArgsToSaveString((KeyEventArgs)aArgs);
            }

            // For null or any other argument type, neither branch runs and the empty builder
            // yields "".
            return sb.ToString();
        }

        /// <summary>
        /// Parses by field position, so the indices below must match the order written by
        /// GetEventArgsAsString.
        /// </summary>
        private EventArgs MakeEventArgsFromString(string aString)
        {
            string[] strings = aString.Split('|');
            if (strings[0].Equals("M"))
            {
                //Mouse Event
                MouseButtons button = MouseButtons.None;
                // Matched against the enum names that ToString wrote; any other button name leaves
                // None.
                if (strings[3].Equals("Right"))
                {
                    button = MouseButtons.Right;
                }

                if (strings[3].Equals("Left"))
                {
                    button = MouseButtons.Left;
                }

                if (strings[3].Equals("Middle"))
                {
                    button = MouseButtons.Middle;
                }

                int clicks = Convert.ToInt32(strings[4]);

                int X_Position = Convert.ToInt32(strings[1]);

                int Y_Position = Convert.ToInt32(strings[2]);

                int delta = Convert.ToInt32(strings[5]);

                return new MouseEventArgs(button, clicks, X_Position, Y_Position, delta);
            }

            else if (strings[0].Equals("K"))
            {
                return EventHelper.KeyEventArgsFromSaveString(aString);
            }

            // An empty or unrecognised first field, including the "" written for null arguments,
            // gives null.
            return null;
        }


        public override string ToString()
        {
            // Example: "MouseDown¤M|10|20|Left|1|0¤150".
            return intMacroEventType.ToString() + "¤" + GetEventArgsAsString(intEventArgs) + "¤" +
                   TimeSinceLastEvent;
        }

        public void FromString(string aString)
        {
            string[] strings = aString.Split('¤');

            // A type name matching no case leaves the current type unchanged.
            switch (strings[0])
            {
                case "MouseMove":
                    intMacroEventType = MacroEventType.MouseMove;
                    break;
                case "MouseDown":
                    intMacroEventType = MacroEventType.MouseDown;
                    break;
                case "MouseUp":
                    intMacroEventType = MacroEventType.MouseUp;
                    break;
                case "MouseWheel":
                    intMacroEventType = MacroEventType.MouseWheel;
                    break;
                case "KeyDown":
                    intMacroEventType = MacroEventType.KeyDown;
                    break;
                case "KeyUp":
                    intMacroEventType = MacroEventType.KeyUp;
                    break;
            }

            intEventArgs = MakeEventArgsFromString(strings[1]);

            // The third field is the delay, read back as an integer.
            TimeSinceLastEvent = Convert.ToInt32(strings[2]);
        }
    }
}
