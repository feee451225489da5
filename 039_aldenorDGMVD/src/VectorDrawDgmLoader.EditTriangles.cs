using aldenor.GEO;
using aldenor.VDRAW;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Actions;
using VectorDraw.Geometry;

namespace aldenor.DGM_VD
{
    public partial class VectorDrawDgmLoader
    {
        /// <summary>
        /// Bearbeitet das DGM an der Befehlszeile: ein Schlüsselwort wählt die Operation
        /// (Tauschen: Kante zweier angeklickter Dreiecke tauschen, Loeschen: angeklicktes Dreieck
        /// löschen, Punkt: Punkt einfügen), jeder Punkt führt sie aus; Sichern speichert das DGM
        /// unter dem erfragten Namen und zeichnet es neu, eXit oder Abbruch beendet.
        /// </summary>
        public void Edit()
        {
            string[] asKeys = { "Tauschen;T", "Loeschen;L", "Punkt;P", "Sichern;S", "eXit;X" };
            eEDIT_Cmd[] aeCmd = { eEDIT_Cmd.TAUSCHEN, eEDIT_Cmd.LOESCHEN, eEDIT_Cmd.ADDPUNKT, eEDIT_Cmd.SICHERN, eEDIT_Cmd.EXIT };
            eEDIT_Cmd eCmd = eEDIT_Cmd.TAUSCHEN;
            while (true)
            {
                m_clVdDocument.Prompt(string.Format("{0} - Tauschen/Loeschen/Punkt/Sichern/eXit <Punkt>: ", eCmd));
                m_clVdDocument.ActionUtility.SetAcceptedStringValues(asKeys, string.Empty);
                object obj = m_clVdDocument.ActionUtility.getUserPoint();
                m_clVdDocument.Prompt(null);
                if (obj == null)
                    return;
                if (obj is string)
                {
                    for (int i = 0; i < asKeys.Length; i++)
                        if (((string)obj).Equals(KeyWord(asKeys[i])))
                            eCmd = aeCmd[i];
                    if (eCmd == eEDIT_Cmd.EXIT)
                        return;
                    if (eCmd == eEDIT_Cmd.SICHERN)
                    {
                        if (QueryDateinameForOutput(Properties.dorvoVioRes.IDS_DGM_30950, Application.DefaultDataPath))
                            SaveDgmToFile();
                        Application.m_bShowMitBrk = MitBruchkanten;
                        Application.m_bShowMitRnd = MitAussenrand || MitInnenrand;
                        DropDgmInDwg();
                        Draw();
                    }
                    continue;
                }
                Point3D clPkt = CL_aldenorVDRAW.New_Point3D((gPoint)obj);
                int nDreieck = SucheDreieckFuerPkt(clPkt, 0);
                if (eCmd == eEDIT_Cmd.LOESCHEN && nDreieck >= 0)
                    UpdateBrksAndDelTriang(nDreieck);
                else if (eCmd == eEDIT_Cmd.ADDPUNKT)
                {
                    int nIndex = -1;
                    if (nDreieck >= 0)
                        PunktInclTriangHinzufuegen(clPkt, nDreieck, ref nIndex);
                    else
                        AddPunktAusserhalbVomRand(clPkt, Application.m_dPktFangRadius);
                }
                else if (eCmd == eEDIT_Cmd.TAUSCHEN && nDreieck >= 0)
                {
                    m_clVdDocument.Prompt("Nachbardreieck wählen: ");
                    gPoint clPt2;
                    StatusCode eStat = m_clVdDocument.ActionUtility.getUserPoint(out clPt2);
                    m_clVdDocument.Prompt(null);
                    int nDreieck2 = eStat == StatusCode.Success ? SucheDreieckFuerPkt(CL_aldenorVDRAW.New_Point3D(clPt2), 0) : -1;
                    if (nDreieck2 >= 0 && !KanteTauschen(Dreiecke[nDreieck], Dreiecke[nDreieck2]))
                    {
                        m_clVdDocument.Prompt("\r\nDie Kante der beiden Dreiecke kann nicht getauscht werden.");
                        m_clVdDocument.Prompt(null);
                    }
                }
            }
        }

        /// <summary>
        /// Tauscht die gemeinsame Kante zweier benachbarter Dreiecke; nicht über Bruchkanten.
        /// </summary>
        private bool KanteTauschen(aldenor.DGM.CL_melbeVik_TRIANG t1, aldenor.DGM.CL_melbeVik_TRIANG t2)
        {
            int[] a1 = { t1.m_lIndPkt1, t1.m_lIndPkt2, t1.m_lIndPkt3 }, a2 = { t2.m_lIndPkt1, t2.m_lIndPkt2, t2.m_lIndPkt3 };
            int nGegen1 = -1, nGegen2 = -1;
            foreach (int n in a1) if (System.Array.IndexOf(a2, n) < 0) nGegen1 = n;
            foreach (int n in a2) if (System.Array.IndexOf(a1, n) < 0) nGegen2 = n;
            int i = System.Array.IndexOf(a1, nGegen1);
            if (nGegen1 < 0 || nGegen2 < 0 || t1 == t2)
                return false;
            int nKante1 = a1[(i + 1) % 3], nKante2 = a1[(i + 2) % 3];
            if (Punkte.IsBruchkante(nKante1, nKante2) != aldenor.DGM.E_melbeVik_Poly.eNotDefined)
                return false;
            return TauscheDreiecke(t1, t2, nKante1, nKante2, nGegen1, nGegen2);
        }

        /// <summary>
        /// Ersetzt alle Einfügungen des Punktsymbols (Block) eines angeklickten Symbols durch das
        /// eingegebene Punktsymbol, mit Maßstab und Layer der alten.
        /// </summary>
        public void CmdLineDlg_ReplacePunktsymbol()
        {
            vdFigure clFigure;
            gPoint clPt;
            m_clVdDocument.Prompt("Zu ersetzendes Punktsymbol wählen: ");
            StatusCode eStat = m_clVdDocument.ActionUtility.getUserEntity(out clFigure, out clPt);
            m_clVdDocument.Prompt(null);
            vdInsert clInsert = clFigure as vdInsert;
            if (eStat != StatusCode.Success || clInsert == null || clInsert.Block == null)
                return;
            m_clVdDocument.Prompt("Neues Punktsymbol: ");
            string csNeu = m_clVdDocument.ActionUtility.getUserString();
            m_clVdDocument.Prompt(null);
            if (!string.IsNullOrEmpty(csNeu))
                CL_aldenorVDRAW.ReplaceBlocksymbol(m_clVdDocument, clInsert.Block.Name, csNeu, true, 1.0, true, string.Empty);
        }
    }
}
