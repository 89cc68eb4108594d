namespace SyreMex
{
    // the counter form's product numbers in ToolkitLocale.ProductNames
    public enum locale_cs_index_enum { COUNTERSWITCH = 25, REMOTESWITCH = 26 }
}
