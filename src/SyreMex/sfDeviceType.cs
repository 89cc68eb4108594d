namespace SyreMex
{
    // device types as indexes into ToolkitLocale.ProductNames (frmChemInjV3LiteBCO names its product by it)
    public enum sfDeviceType
    {
        CHEM_INJ_V3_LITE_BCO = 55,
    }
}
