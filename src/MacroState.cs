/*
 * Lists the states a macro can be in, starting from None.
 */
using System;

namespace Indicator
{
    [Serializable]
    public enum MacroState
    {
        None, Recording, Stopping, Playing
    }
}
