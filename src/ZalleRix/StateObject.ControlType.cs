namespace ZalleRix
{
    /// <summary>
    /// The part of StateObject that holds ControlType; Signal, the key StateHolder uses, is the
    /// property in StateObject.cs.
    /// </summary>
    public partial class StateObject
    {
        public string ControlType;
    }
}
