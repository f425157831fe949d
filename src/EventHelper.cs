using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Indicator
{
    internal class EventHelper
    {
        /// <summary>
        /// Produces "K|Alt|Control|Shift|KeyValue", e.g. "K|False|True|False|65" for Control+A;
        /// KeyEventArgsFromSaveString reads fields back by these positions.
        /// </summary>
        public static string KeyEventArgsToSaveString(KeyEventArgs args)
        {
            StringBuilder sb = new StringBuilder();

            //Say that its a key event
            sb.Append("K");
            sb.Append("|");

            //Alt
            sb.Append(args.Alt.ToString());
            sb.Append("|");

            //Control
            sb.Append(args.Control.ToString());
            sb.Append("|");

            //Shift
            sb.Append(args.Shift.ToString());
            sb.Append("|");

            //Key value
            sb.Append(args.KeyValue.ToString());

            return sb.ToString();
        }

        public static string KeyEventArgsToDisplayString(KeyEventArgs args)
        {
            string output = "";

            // Starts from the key code and subtracts a held modifier's code when that modifier is the
            // key itself; anything left over means a non-modifier key is part of the combination.
            int keysUsed = (int)args.KeyCode;

             if (args.Alt)
             {
                 output += "Alt";
                 // Menu is the Alt key's code, so Alt pressed alone leaves zero and no extra
                 // key is shown.
                 if (args.KeyCode == Keys.Menu) keysUsed -= (int)Keys.Menu;
             }
            
             if (args.Control)
             {
                 if (output.Length>0)
                     output += " + Control";
                 else
                     output += "Control";
                 // Control pressed alone leaves zero.
                 if (args.KeyCode == Keys.ControlKey) keysUsed -= (int)Keys.ControlKey;
             }

            if (args.Shift)
            {
                if (output.Length > 0)
                    output += " + Shift";
                else
                    output += "Shift";
                // Shift pressed alone leaves zero.
                if (args.KeyCode == Keys.ShiftKey) keysUsed -= (int)Keys.ShiftKey;
            }
            
            if (keysUsed > 0)
            {
                string keyString = args.KeyData.ToString();
                // KeyData prints as e.g. "A, Shift, Control"; only the first part, the key itself,
                // is kept because the modifiers are already listed.
                string[] values = keyString.Split(',');
                if (output.Length > 0)
                    output += " + " + values[0];
                else
                    output += values[0];
            }
            return output;
        }


        public static KeyEventArgs KeyEventArgsFromSaveString(string str)
        {
            // Expects at least five fields; a shorter "K" string throws when the key value is
            // read.
            string[] strings = str.Split('|');
            //Check that it is a Key event string
            if (strings[0] == "K")
            {
                Keys keys = (Keys) Int32.Parse(strings[4]);

                bool alt = Boolean.Parse(strings[1]);
                if (alt) keys |= Keys.Alt;

                bool control = Boolean.Parse(strings[2]);
                if (control) keys |= Keys.Control;

                bool shift = Boolean.Parse(strings[3]);
                if (shift) keys |= Keys.Shift;

                return new KeyEventArgs(keys);
            }

            // Returns null for any string not tagged "K".
            return null;
        }

        /// <summary>
        /// Rebuilds the key data by OR-ing the modifier flags onto the key code, the same way the
        /// save string is parsed.
        /// </summary>
        public static KeyEventArgs KeyEventArgsFromKeyCode(int keycode, bool alt, bool control, bool shift)
        {
            Keys key = (Keys) keycode;
            if(alt) key |= Keys.Alt;
            if(control) key |= Keys.Control;
            if(shift) key |= Keys.Shift;

            return new KeyEventArgs(key);
        }
    }
}
