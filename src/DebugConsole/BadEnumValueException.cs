/*
 * Builds the error for an enum name that did not match. The constructor composes a message listing
 * every name the enum type declares, and Message returns that text unchanged.
 */
using System;

namespace LanleVan.Framework.DebugConsole
{
    class BadEnumValueException : Exception
    {
        #region FIELDS
        private string _message;

        #endregion
        #region CONSTRUCTOR

        public BadEnumValueException(Type targetType, string receivedName)
        {
            Array choices = Enum.GetNames(targetType);
            _message = String.Format("Enum type does not contain an value named \"{0}\". \nAcceptable values are: [", receivedName);
            // Names are joined with commas and no spaces. For example, names A and B give "[A,B]".
            for (int i = 0; i < choices.Length; i++)
            {
                _message += choices.GetValue(i);
                if ((i + 1) < choices.Length)
                    _message += ",";
            }
            _message += "]";
        }

        #endregion
        #region PROPERTIES

        public sealed override string Message
        {
            get
            {
                return _message;
            }
        }

        #endregion
    }
}
