using System;

namespace LZ6.Helper
{
    /// <summary>
    /// Arguments of CharValidationFailedEventHandler.
    /// </summary>
    public class CharValidationFailedEventArgs : EventArgs
    {
    }
}
