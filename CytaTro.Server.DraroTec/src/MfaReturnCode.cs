namespace CytaTro.Server.DraroTec
{
    //Define MFA parameters
    public enum MfaReturnCode
    {
        /// <summary>
        /// All codes are negative, so zero and positive values never collide with them.
        /// </summary>
        NotAvailable                            = -1,
        ConfigureMfaProviderIsNotSupportedAnymore      = -2, //this will only appear in Macro-Model migration procedure where the Mfa configuration environment needs to be moved on its own
        NoOrWrongMfaCodeProvided                = -3,
        /// <summary>
        /// This code and the next are opposites: secrets missing versus already present.
        /// </summary>
        MfaConfigurationRequiredForUser         = -4, //this will appear if the user has not pre-configured Mfa secrets such TOTP or Yubikey
        MfaConfigurationAlreadyExistingForUser  = -5, //this will appear if the user has already pre-configured Mfa secrets such TOTP or Yubikey
        MfaDeny                                 = -6  //the adminstrator has denied the configuration and/or use of the MFA resources for the user
    }
}
