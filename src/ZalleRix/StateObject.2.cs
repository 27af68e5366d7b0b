namespace ZalleRix
{
    public class StateObject
    {
        /// <summary>
        /// This is the key StateHolder uses. Changing it after adding does not rekey the entry.
        /// </summary>
        public string Signal;
        public string ControlType;
    }
}
