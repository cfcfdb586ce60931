namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// One "id + payload" item exchanged with a page through SetItemData and GetItemData.
    /// The page applies the value to the property that matches ItemID.
    /// </summary>
    public class ViewItemData
    {
        #region Properties

        /// <summary>Item id.</summary>
        public int ItemID { get; set; }

        /// <summary>Payload; the receiver casts it to the type the id stands for.</summary>
        public object Value { get; set; }

        #endregion
    }
}
