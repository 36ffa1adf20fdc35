using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuasaRix.FormTools
{
    /// <summary>
    /// Pokazuje komunikat wyjątku, którym ustawienie odmawia zmiany (np. "Maszyna znajduje się w
    /// trybie pracy"). Siatka właściwości Mono połyka takie wyjątki bez słowa; ten opis typu
    /// owija właściwości obiektu tak, że błąd zapisu trafia do okna komunikatu.
    /// </summary>
    public class SettingErrorProvider : TypeDescriptionProvider
    {
        private static bool _registered;

        private SettingErrorProvider(TypeDescriptionProvider parent) : base(parent)
        {
        }

        /// <summary>
        /// Dołącza opis do obiektu ustawień (raz na cały czas działania programu).
        /// </summary>
        public static void Register(object settings)
        {
            if (_registered)
                return;
            TypeDescriptor.AddProvider(new SettingErrorProvider(TypeDescriptor.GetProvider(settings)), settings);
            _registered = true;
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return new Descriptor(base.GetTypeDescriptor(objectType, instance));
        }

        private class Descriptor : CustomTypeDescriptor
        {
            public Descriptor(ICustomTypeDescriptor parent) : base(parent)
            {
            }

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                PropertyDescriptorCollection properties = base.GetProperties(attributes);
                PropertyDescriptor[] wrapped = new PropertyDescriptor[properties.Count];
                for (int i = 0; i < properties.Count; i++)
                    wrapped[i] = new Property(properties[i]);
                return new PropertyDescriptorCollection(wrapped);
            }
        }

        private class Property : PropertyDescriptor
        {
            private readonly PropertyDescriptor _inner;

            public Property(PropertyDescriptor inner) : base(inner)
            {
                _inner = inner;
            }

            public override Type ComponentType { get { return _inner.ComponentType; } }
            public override bool IsReadOnly { get { return _inner.IsReadOnly; } }
            public override Type PropertyType { get { return _inner.PropertyType; } }
            public override TypeConverter Converter { get { return _inner.Converter; } }
            public override bool CanResetValue(object component) { return _inner.CanResetValue(component); }
            public override object GetValue(object component) { return _inner.GetValue(component); }
            public override void ResetValue(object component) { _inner.ResetValue(component); }
            public override bool ShouldSerializeValue(object component) { return _inner.ShouldSerializeValue(component); }

            public override void SetValue(object component, object value)
            {
                try
                {
                    _inner.SetValue(component, value);
                }
                catch (Exception ex)
                {
                    Exception reason = ex.InnerException ?? ex;
                    MessageBox.Show(reason.Message, "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
    }
}
