namespace SyreMex
{
    // product indices into ToolkitLocale.ProductNames that the forms name
    public enum Product
    {
        MULTIIO_MODULE = 16,
    }
}
