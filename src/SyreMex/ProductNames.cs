namespace SyreMex
{
    // Indices into ToolkitLocale.ProductNames, by product family
    public static class ProductNames
    {
        public enum ProductNamesSentinel { ANALOG_4_20MA = 1, ANALOG_1_5V = 2, HART = 4, DIGITAL = 5, TURBINE = 6 }
    }
}
