using System;

namespace Pelrevan.XPS.AppletToolBox
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum MouseParametersMouseEvent
    {
        None,
        Click,
        [System.Xml.Serialization.XmlEnumAttribute("Double-Click")]
        DoubleClick,
        [System.Xml.Serialization.XmlEnumAttribute("Wheel down")]
        Wheeldown,
        [System.Xml.Serialization.XmlEnumAttribute("Wheel up")]
        Wheelup,
        Down,
        Up
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum MouseParametersMouseButton
    {
        None,
        Left,
        Right,
        Middle,
        XButton1,
        XButton2
    }
}
