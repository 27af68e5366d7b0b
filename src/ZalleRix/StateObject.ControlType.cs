namespace ZalleRix
{
    /// <summary>
    /// The second part of StateObject; Signal, the key StateHolder uses, is the property in the
    /// first.
    /// </summary>
    public partial class StateObject
    {
        public string ControlType;
    }
}
