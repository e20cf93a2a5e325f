/*
 * Holds customer, object, provider and service details as public string fields and renders them as
 * one localized multi-line text block. It is marked serializable, so instances can be persisted
 * with these fields.
 */
using System.Globalization;
using System.Resources;

namespace LZ6.Gui {
    [System.Serializable]
    public class PrInf {
        /// <summary>
        /// Appends each field after its label, fetched from rm for culture. The order is customer
        /// lines, then the object, provider and service sections, each after a blank line and
        /// headed by a label between "---" markers. The object section comes before the provider
        /// section, though the fields are declared the other way round. A missing resource key
        /// gives null, which concatenation prints as empty text.
        /// </summary>
        public string getString(ResourceManager rm, CultureInfo culture) {
            return (rm.GetString("PrintInput.l_kName.Text", culture)) + UserName + "\n" + rm.GetString("PrintInput.l_kAdr.Text", culture) + UserAdr + "\n" + rm.GetString("PrintInput.l_KOrt.Text", culture) + UserLoc + "\n" +
                rm.GetString("PrintInput.l_KTel.Text", culture) + UserTel + "\n" + rm.GetString("PrintInput.l_KAuftr.Text", culture) + UserAuftNr + "\n\n---" + rm.GetString("PrintInput.gb_Object.Text", culture) + "---\n" + rm.GetString("PrintInput.l_OAdr.Text", culture) + ObjeAdr + "\n" +
                rm.GetString("PrintInput.l_Oo.Text", culture) + ObjeLoc + "\n" + rm.GetString("PrintInput.l_Okon.Text", culture) + ObjeKontakt + "\n" + rm.GetString("PrintInput.l_OTel.Text", culture) + ObjeTel + "\n\n---" + rm.GetString("PrintInput.gb_Errichtetr.Text", culture) + "---\n" +
                rm.GetString("PrintInput.l_EName.Text", culture) + ProvName + "\n" + rm.GetString("PrintInput.l_EFirma.Text", culture) + Provcomp + "\n" + rm.GetString("PrintInput.l_EAdr.Text", culture) + ProvAdr + "\n" + rm.GetString("PrintInput.l_EOrt.Text", culture) + ProvLoc + "\n" + rm.GetString("PrintInput.l_ETel.Text", culture) + ProvTel + "\n\n---" +
                rm.GetString("PrintInput.gb_service.Text", culture) + "---\n" + rm.GetString("PrintInput.l_SDatum.Text", culture) + ServDat + "\n" + rm.GetString("PrintInput.l_SErr.Text", culture) + ServProv + "\n";
        }
        /// <summary>
        /// Defaults to an empty string, so getString prints only the label when nothing was set.
        /// </summary>
        public string UserName = "";
        public string UserAdr = "";
        public string UserLoc = "";
        public string UserTel = "";
        public string UserAuftNr = "";

        public string ProvName = "";
        public string Provcomp = "";
        public string ProvAdr = "";
        public string ProvLoc = "";
        public string ProvTel = "";

        public string ObjeAdr = "";
        public string ObjeLoc = "";
        public string ObjeKontakt = "";
        public string ObjeTel = "";

        public string ServDat = "";
        public string ServProv = "";

        /// <summary>
        /// Starts true; getString does not read it.
        /// </summary>
        public bool status = true;
    }
}
