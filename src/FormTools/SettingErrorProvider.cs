using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuasaRix.FormTools
{
    /// <summary>
    /// Oznacza ustawienie pokazywane w siatce, którego wartość czyta się z maszyny.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class MachineSettingAttribute : Attribute
    {
    }

    /// <summary>
    /// Pokazuje komunikat wyjątku, którym ustawienie odmawia zmiany (np. "Maszyna znajduje się w
    /// trybie pracy"). Siatka właściwości Mono połyka takie wyjątki bez słowa; ten opis typu
    /// owija właściwości obiektu tak, że błąd zapisu trafia do okna komunikatu. Wyjątek odczytu
    /// siatka Mono wypuszcza z rysowania i znikają wszystkie okna programu; tu wiersz, którego nie
    /// da się odczytać, pokazuje treść błędu.
    /// </summary>
    public class SettingErrorProvider : TypeDescriptionProvider
    {
        private static bool _registered;

        /// <summary>
        /// Błąd ostatniego nieudanego odczytu. Dopóki siatka nie pobierze na nowo listy właściwości
        /// (Refresh), ustawienia z maszyny nie są czytane ponownie: każdy ich odczyt przy
        /// nieczytanej maszynie łączy się z portem od nowa, a na martwym porcie czeka na odpowiedź.
        /// </summary>
        private static Exception _readError;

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
                _readError = null;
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
            private readonly bool _machine;

            public Property(PropertyDescriptor inner) : base(inner)
            {
                _inner = inner;
                _machine = inner.Attributes[typeof(MachineSettingAttribute)] != null;
            }

            public override Type ComponentType { get { return _inner.ComponentType; } }
            public override bool IsReadOnly { get { return _inner.IsReadOnly; } }
            public override Type PropertyType { get { return _inner.PropertyType; } }
            public override TypeConverter Converter { get { return _inner.Converter; } }
            public override bool CanResetValue(object component) { return Read(() => _inner.CanResetValue(component)); }
            public override void ResetValue(object component) { _inner.ResetValue(component); }
            public override bool ShouldSerializeValue(object component) { return Read(() => _inner.ShouldSerializeValue(component)); }

            public override object GetValue(object component)
            {
                object value = null;
                return Read(() => { value = _inner.GetValue(component); return true; }) ? value : _readError.Message;
            }

            /// <summary>
            /// Wykonuje odczyt i zwraca jego wynik; false, gdy odczyt się nie udał albo gdy to
            /// ustawienie z maszyny, a poprzedni odczyt od ostatniego odświeżenia siatki zawiódł.
            /// </summary>
            private bool Read(Func<bool> read)
            {
                if (_machine && _readError != null)
                    return false;
                try
                {
                    return read();
                }
                catch (Exception ex)
                {
                    _readError = ex.InnerException ?? ex;
                    return false;
                }
            }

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
