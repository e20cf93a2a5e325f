/*
 * Holds one snapshot of device status readings as strings, one property per value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

using System.Windows.Forms;
using USB;
using log4net;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace USB{
    public class StatusData{
        public string sVolt { get; set; }
        public string sLinie1 { get; set; }
        public string sLinie2 { get; set; }
        public string sLinie3 { get; set; }
        public string sLinie4 { get; set; }
        public string sLinie5 { get; set; }
        public string sLinie6 { get; set; }
        public string sTaster1 { get; set; }
        public string sTaster2 { get; set; }
        public string sTaster3 { get; set; }
        public string sTaster4 { get; set; }
        public string sTaster5 { get; set; }
        public string sTaster6 { get; set; }
        public string sTasterGemeinsam { get; set; }
        public string sRWA_Modul { get; set; }
        public string sSammelstoerung { get; set; }
        public string sUnterspannung { get; set; }
        public string sBus { get; set; }
        public string sKommunikationLK3 { get; set; }
        public string sZustandRegen { get; set; }
        public string sZustandWind { get; set; }
        public string sWindgeschwindigkeit { get; set; }
        public override string ToString() {
            // The text form built by Tools.ToString is also what equals compares.
            return Tools.ToString(this);
        }
        /// <summary>
        /// Two snapshots are equal when their ToString output matches; null gives false. Being a
        /// separate lower-case method, it leaves Equals and GetHashCode unchanged, so collections
        /// still compare by reference.
        /// </summary>
        public bool equals(StatusData other) {
            if(other == null) {
                return false;
            }
            return ToString().Equals(other.ToString());
        }
    }
}
