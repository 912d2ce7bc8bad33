namespace CytaTro.Server.DraroTec
{
    /// <summary>
    /// Success is zero and the error values are distinct powers of two; Uninitialized is negative
    /// and outside that set.
    /// </summary>
    public enum ResponseStates
    {
        State_Uninitialized = -1,                   //Uninitialized query
        State_Success = 0,                          //Query successfuly executed
        State_ConnectionError = 1,                  //Connection error
        State_ModuleError = 2,                      //Module error (possibly under restricted access)
        State_UnknownError = 4,                     //Unknown error (details not known)
        /// <summary>
        /// ModuleMissingError has no note; its value keeps the power-of-two spacing of the other
        /// errors.
        /// </summary>
        State_ModuleMissingError = 8,
        State_LicensingError = 16,                   //access error (invalid licensing)
        State_MFAError = 32                          //User or other MFA related error occured
    }
}
