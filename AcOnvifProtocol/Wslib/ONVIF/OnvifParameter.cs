namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Wslib.ONVIF
{
    /// <summary>
    /// One child element of a request: its name in the service namespace and its value.
    /// A null value is left out; an array is written as one element per item.
    /// </summary>
    internal struct OnvifParameter
    {
        #region Constructor
        internal OnvifParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }
        #endregion

        #region Properties
        internal string Name { get; }

        internal object Value { get; }
        #endregion
    }
}
