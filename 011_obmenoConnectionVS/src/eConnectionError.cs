namespace obmeno.ConnectionVS
{
    /// <summary>
    /// None is zero, so an unset field of this type reads as None.
    /// </summary>
    public enum eConnectionError
    {
        None,
        OpenConnection_Fail,
        NoData_TimeOut,
        ERROR_INTERFACE_IS_ALREADY_USED,

        // the names the callers read the two raised errors under
        ConnectException = OpenConnection_Fail,
        VerbindungsFehler = OpenConnection_Fail,
        DataException = NoData_TimeOut,
        DatenLesen = NoData_TimeOut
    }
}
