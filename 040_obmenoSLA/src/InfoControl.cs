namespace obmeno.SLA
{
    /// <summary>
    /// Opens the assistant's information (the PDF in Infofenster) in the given language; creating
    /// it is all the caller does.
    /// </summary>
    public class InfoControl
    {
        public InfoControl(aldenor.Language.eAldenorLanguage eSprache)
        {
            Infofenster frmInfo = new Infofenster(eSprache);
            if (frmInfo.ShowIsMeaningful)
                frmInfo.Show();
        }
    }
}
