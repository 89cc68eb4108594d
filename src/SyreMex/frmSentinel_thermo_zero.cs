namespace SyreMex
{
    // A remote temperature Sentinel's (thermocouple or RTD) temperature zero, over the air: the A2 thermocouple kit's
    // window, frmA2_thermo_zero
    public class frmSentinel_thermo_zero : frmA2_thermo_zero
    {
        public frmSentinel_thermo_zero(frmGW_ota_config config) : base(config)
        {
        }
    }
}
