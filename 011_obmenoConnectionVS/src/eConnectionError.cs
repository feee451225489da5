namespace obmeno.ConnectionVS
{
    /// <summary>
    /// None is zero, so an unset field of this type reads as None.
    /// </summary>
    public enum eConnectionError
    {
        None,
        OpenConnection_Fail,
        NoData_TimeOut
    }
}
