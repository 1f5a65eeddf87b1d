namespace CnControls
{
    /// <summary>
    /// A named input value that the on-screen controls write and other code reads.
    /// </summary>
    public class VirtualAxis
    {
        public VirtualAxis(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        /// <summary>
        /// This property is updated by different types of controls (Button, Joystick...)
        /// </summary>
        public float Value { get; set; }
    }
}
