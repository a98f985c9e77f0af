using System;

namespace Common
{
    /// <summary>
    /// Defines a class able to exchange different kinds of messages beetween ViewModel instances.
    /// </summary>
    public class CustomDispatchedMessage : EventArgs
    {
        /// <summary>
        /// Defines an enumeration that contains the possible actions to manage the ViewModels behavior.
        /// </summary>
        public enum CustomMessageActions { Update, ButtonLiveDataStateChanged, UpdateTreeInfo, CloseLiveData };

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="action">Specifies a message action</param>
        /// <param name="tag">Specifies a Tag associated to the message.</param>
        public CustomDispatchedMessage(CustomMessageActions action, object tag)
        {
            // Action and Tag have private setters, so a message cannot be altered by one
            // subscriber before later subscribers receive it.
            Action = action;
            // Tag may be null; only the ButtonLiveDataStateChanged factory supplies one, and it is
            // a boxed Boolean.
            Tag = tag;
        }

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="action">Specifies a message action</param>
        public CustomDispatchedMessage(CustomMessageActions action)
            : this(action, null)
        {
        }

        /// <summary>
        /// Gets an action associated to the CustomDispatchedMessage instance.
        /// </summary>
        public CustomMessageActions Action
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the Tag associated to the CustomDispatchedMessage instance.
        /// </summary>
        public object Tag
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a CustomDispatchedMessage instance associated to the CustomMessageActions.Update action.
        /// </summary>
        /// <returns>An CustomDispatchedMessage instance initialized with the CustomMessageActions.Update action.</returns>
        public static CustomDispatchedMessage GetUpdateMessage()
        {
            return (new CustomDispatchedMessage(CustomMessageActions.Update));
        }

        /// <summary>
        /// Gets a CustomDispatchedMessage instance associated to the CustomMessageActions.ButtonLiveDataStateChanged action.
        /// </summary>
        /// <returns>An CustomDispatchedMessage instance initialized with the CustomMessageActions.ButtonLiveDataStateChanged action.</returns>
        public static CustomDispatchedMessage GetButtonLiveDataStateChanged(bool enabled)
        {
            // The enabled flag travels as the Tag, so receivers must unbox it as a Boolean when
            // Action is ButtonLiveDataStateChanged.
            return (new CustomDispatchedMessage(CustomMessageActions.ButtonLiveDataStateChanged, enabled));
        }

        /// <summary>
        /// Builds an UpdateTreeInfo message with no Tag; receivers should not expect any payload.
        /// </summary>
        public static CustomDispatchedMessage UpdateTreeInfoMessage()
        {
            return (new CustomDispatchedMessage(CustomMessageActions.UpdateTreeInfo));
        }

        /// <summary>
        /// Builds a CloseLiveData message with no Tag; like Update, the action alone carries the
        /// meaning.
        /// </summary>
        public static CustomDispatchedMessage CloseLiveDataMessage()
        {
            return (new CustomDispatchedMessage(CustomMessageActions.CloseLiveData));
        }
    }
}
