using System;

namespace Common
{
    /// <summary>
    /// Defines a class that extends EventArgs adding a Boolean IsSelected property.
    /// </summary>
    public class UserSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="isSelected">A Boolean to define if the item is selected</param>
        public UserSelectedEventArgs(bool isSelected)
        {
            // The flag is stored exactly as passed, so a handler receiving this instance sees the
            // state chosen when the event was raised.
            IsSelected = isSelected;
        }

        /// <summary>
        /// Gets/Sets the IsSelected status of the associated item.
        /// </summary>
        public bool IsSelected
        {
            get;
            set;
        }
    }
}
