namespace SyreMex
{
    // the SP form's product number in ToolkitLocale.ProductNames
    public enum DEVICE_ID { ChemInjSP = 22 }
}
