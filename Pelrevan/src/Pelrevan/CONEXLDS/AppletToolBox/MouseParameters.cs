using System;
using Pelrevan.XPS.AppletToolBox;

namespace Pelrevan.CONEXLDS.AppletToolBox
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class MouseParameters : object, System.ComponentModel.INotifyPropertyChanged
    {

        private MouseParametersMouseButton mouseButtonField;

        private bool mouseButtonFieldSpecified;

        private MouseParametersMouseEvent mouseEventField;

        private bool mouseEventFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public MouseParametersMouseButton MouseButton
        {
            get
            {
                return this.mouseButtonField;
            }
            set
            {
                this.mouseButtonField = value;
                this.RaisePropertyChanged("MouseButton");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MouseButtonSpecified
        {
            get
            {
                return this.mouseButtonFieldSpecified;
            }
            set
            {
                this.mouseButtonFieldSpecified = value;
                this.RaisePropertyChanged("MouseButtonSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public MouseParametersMouseEvent MouseEvent
        {
            get
            {
                return this.mouseEventField;
            }
            set
            {
                this.mouseEventField = value;
                this.RaisePropertyChanged("MouseEvent");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MouseEventSpecified
        {
            get
            {
                return this.mouseEventFieldSpecified;
            }
            set
            {
                this.mouseEventFieldSpecified = value;
                this.RaisePropertyChanged("MouseEventSpecified");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
