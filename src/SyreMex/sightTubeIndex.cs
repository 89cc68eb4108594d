namespace SyreMex
{
    // the rows of the sight tube diameter list of frmChemInjV3LiteBCO_settings (TDIAM): "K929 .453", "D3/4\" .804"
    public enum sightTubeIndex
    {
        K929_index = 0,
        DN3_4_index = 1,
    }
}
