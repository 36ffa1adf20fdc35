using System.ComponentModel;

namespace QuasaRix
{
    /// <summary>
    /// Kąty kroku typowych silników krokowych (°/krok) do wyboru w siatce właściwości.
    /// </summary>
    public class AngleConverter : System.ComponentModel.DoubleConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(new double[] { 0.9, 1.8, 3.75, 7.5, 15.0 });
        }
    }

    /// <summary>
    /// Podziały kroku (mikrokrok 1/n) typowych sterowników silników krokowych.
    /// </summary>
    public class STEPConverter : Int32Converter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(new int[] { 1, 2, 4, 8, 16, 32, 64, 128, 256 });
        }
    }

    /// <summary>
    /// Rozmiary punktu w osi X będące wielokrotnością mikrokroku (AppConfiguration.XSizePoint).
    /// </summary>
    public class PtSizeXConverter : System.ComponentModel.DoubleConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(AppConfiguration.Instance.XSizePoint);
        }
    }

    /// <summary>
    /// Rozmiary punktu w osi Y będące wielokrotnością mikrokroku (AppConfiguration.YSizePoint).
    /// </summary>
    public class PtSizeYConverter : System.ComponentModel.DoubleConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(AppConfiguration.Instance.YSizePoint);
        }
    }
}
