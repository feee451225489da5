namespace obmeno.Korrekturdatendienst
{
    /// <summary>
    /// Aufruf zum Senden der GGA (GGA_Timer)
    /// </summary>
    public delegate void Gga_Send_delegate();

    /// <summary>
    /// Aufruf zum Senden der GGA (GGA_Timer_1, Kommunikation.GgaSend)
    /// </summary>
    public delegate void Gga_Send_delegate_1();

    /// <summary>
    /// Verarbeitet die von AsyncTCPClientExtend gelesenen Bytes; false beendet das Lesen
    /// </summary>
    public delegate bool ResultProcess_delegate(byte[] data, int nrBytesRead);
}
