/*
 * Writes a fixed five-step macro of mouse and key events to a text file, one line per step, then
 * reads each line back into a fresh MacroEvent and prints its type, arguments and delay. The path
 * comes from the first command-line argument, or "macro.txt" when none is given.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Indicator;

namespace Example
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            string path = args.Length > 0 ? args[0] : "macro.txt";

            // The third constructor argument comes back as TimeSinceLastEvent, which the loop
            // prints as milliseconds after the previous step.
            MacroEvent[] macro =
            {
                new MacroEvent(MacroEventType.MouseMove, new MouseEventArgs(MouseButtons.None, 0, 120, 45, 0), 0),
                new MacroEvent(MacroEventType.MouseDown, new MouseEventArgs(MouseButtons.Left, 1, 120, 45, 0), 30),
                new MacroEvent(MacroEventType.MouseUp, new MouseEventArgs(MouseButtons.Left, 1, 120, 45, 0), 80),
                new MacroEvent(MacroEventType.KeyDown, new KeyEventArgs(Keys.Control | Keys.A), 200),
                new MacroEvent(MacroEventType.KeyUp, new KeyEventArgs(Keys.Control | Keys.A), 60)
            };

            // WriteAllLines replaces any existing file, and reading back line by line needs each
            // step's string to stay on one line.
            File.WriteAllLines(path, macro.Select(step => step.ToString()));
            Console.WriteLine("Saved {0} steps to {1}", macro.Length, path);

            foreach (string line in File.ReadAllLines(path))
            {
                MacroEvent step = new MacroEvent();
                // FromString fills the empty instance in place instead of returning a new one.
                step.FromString(line);

                string detail;
                // The final else branch catches steps whose arguments come back as neither mouse
                // nor key data, including null.
                if (step.intEventArgs is MouseEventArgs mouse)
                    detail = string.Format("at {0},{1} button {2}", mouse.X, mouse.Y, mouse.Button);
                else if (step.intEventArgs is KeyEventArgs key)
                    detail = "keys " + key.KeyData;
                else
                    detail = "no arguments";

                Console.WriteLine("{0} {1} after {2} ms", step.intMacroEventType, detail, step.TimeSinceLastEvent);
            }
        }
    }
}
