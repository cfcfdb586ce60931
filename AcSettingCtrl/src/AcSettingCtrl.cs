namespace Lorvolin.Bus.AdminConsole.AcSettingCtrl
{
    /// <summary>
    /// Anchor of this assembly. The application finds the enums named in the DB words
    /// ("TypeName::Member") among the types of typeof(AcSettingCtrl).Assembly.
    /// </summary>
    public static class AcSettingCtrl
    {
    }
}
