using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace obmeno.LizenzServer.Model
{
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.license-vendor.example/License.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.license-vendor.example/License.xsd", IsNullable = false)]
    public class License
    {
        #region Param
        private string serieChargeField = String.Empty;

        private string artikelnummerField = String.Empty;

        private string lizenzIDField = String.Empty;

        private List<LicenseLizenz> lizenzdatenField = new List<LicenseLizenz>();

        private string hashField = String.Empty;
        #endregion
        #region Override

        public string SerieCharge
        {
            get { return this.serieChargeField; }
            set { this.serieChargeField = value; }
        }

        public string Artikelnummer
        {
            get { return this.artikelnummerField; }
            set { this.artikelnummerField = value; }
        }

        public string LizenzID
        {
            get { return lizenzIDField; }
            set { lizenzIDField = value; }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Lizenz", IsNullable = false)]
        public List<LicenseLizenz> Lizenzdaten { get { return lizenzdatenField; } set { lizenzdatenField = value; } }

        public string Hash
        {
            get { return this.hashField; }
            set { this.hashField = value; }
        }
        #endregion
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.license-vendor.example/License.xsd")]
    public class LicenseLizenz
    {
        #region Param
        private string artikelnummerField;

        private string produktField;

        private System.Nullable<int> produktIDField;

        private string versionField;

        private eLizenz vertragsmodellField;

        private System.Nullable<System.DateTime> lizenzVonField;

        private System.Nullable<System.DateTime> lizenzBisField;

        private System.Nullable<System.DateTime> pflegeVonField;

        private System.Nullable<System.DateTime> pflegeBisField;

        private System.DateTime angelegtAmField;

        private bool angelegtAmFieldSpecified;

        private System.DateTime bearbeitetAmField;

        private bool bearbeitetAmFieldSpecified;
        #endregion
        #region Override

        public string Artikelnummer
        {
            get { return this.artikelnummerField; }
            set { this.artikelnummerField = value; }
        }

        public string Produkt
        {
            get { return this.produktField; }
            set { this.produktField = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<int> ProduktID
        {
            get { return this.produktIDField; }
            set { this.produktIDField = value; }
        }

        public string Version
        {
            get { return this.versionField; }
            set { this.versionField = value; }
        }

        public eLizenz Vertragsmodell
        {
            get { return this.vertragsmodellField; }
            set { this.vertragsmodellField = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> LizenzVon
        {
            get { return this.lizenzVonField; }
            set { this.lizenzVonField = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> LizenzBis
        {
            get { return this.lizenzBisField; }
            set { this.lizenzBisField = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> PflegeVon
        {
            get { return this.pflegeVonField; }
            set { this.pflegeVonField = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> PflegeBis
        {
            get { return this.pflegeBisField; }
            set { this.pflegeBisField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime AngelegtAm
        {
            get { return this.angelegtAmField; }
            set { this.angelegtAmField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AngelegtAmSpecified
        {
            get { return this.angelegtAmFieldSpecified; }
            set { this.angelegtAmFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime BearbeitetAm
        {
            get { return this.bearbeitetAmField; }
            set { this.bearbeitetAmField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BearbeitetAmSpecified
        {
            get { return this.bearbeitetAmFieldSpecified; }
            set { this.bearbeitetAmFieldSpecified = value; }
        }
        #endregion
    }
}
