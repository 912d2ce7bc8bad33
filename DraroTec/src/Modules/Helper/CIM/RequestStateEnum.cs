namespace DraroTec.Modules.Helper.CIM
{
    /// <summary>
    /// Possible work request states.
    /// </summary>
    public enum RequestStateEnum : byte { InProgress = 0, Completed = 1, Failed = 2 }
}
