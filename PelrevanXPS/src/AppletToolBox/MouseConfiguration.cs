using Pelrevan.CONEXLDS.AppletToolBox;

namespace Pelrevan.XPS.AppletToolBox
{
    /// <summary>
    /// The joystick's mouse bindings: one MouseParameters (button and event) for each action.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class MouseConfiguration
    {
        /// <remarks/>
        public MouseParameters EnterPositionJoystick { get; set; }

        /// <remarks/>
        public MouseParameters ExitPositionJoystick { get; set; }

        /// <remarks/>
        public MouseParameters SelectXaxis { get; set; }

        /// <remarks/>
        public MouseParameters SelectYaxis { get; set; }

        /// <remarks/>
        public MouseParameters IncreaseSensibility { get; set; }

        /// <remarks/>
        public MouseParameters DecreaseSensibility { get; set; }

        /// <remarks/>
        public MouseParameters MemorizeCurrentPosition { get; set; }
    }
}
