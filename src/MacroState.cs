using System;

namespace Indicator
{
    [Serializable]
    public enum MacroState
    {
        /// <summary>
        /// Current mode of the macro recorder, from idle through recording and stopping to
        /// playback.
        /// </summary>
        None, Recording, Stopping, Playing
    }
}
