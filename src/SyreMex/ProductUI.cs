namespace SyreMex
{
    // Indices into ToolkitLocale.ProductNames of the products whose forms name them so
    public enum ProductUI
    {
        PRESSURESCOUT = 42
    }
}
