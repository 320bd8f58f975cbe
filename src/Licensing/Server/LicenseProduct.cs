/*
 * Holds one product's entry on a license: how many seats it grants and when they were issued and
 * expire, as plain get/set properties over private fields with no checks. A license keeps a list
 * of these entries, and one product may appear more than once. The tests expect GetLicenseCount to
 * add up Count over every entry of the product, giving 2 + 3 = 5, and GetLicenseExpiration to
 * return the later of that product's expirations.
 */
namespace drataNix.Licensing.Server
{
    /// <summary>
    /// The seats of one product that a License grants, and when they were issued and expire.
    /// </summary>
    public class LicenseProduct
    {
        /// <summary>
        /// Matched against the productID passed to GetLicenseCount and GetLicenseExpiration;
        /// duplicates are allowed.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _ProductID;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int ProductID
        {
            get
            {
                return this._ProductID;
            }
            set
            {
                this._ProductID = value;
            }
        }

        /// <summary>
        /// Seats in this entry only; the setter accepts zero or negative values.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _Count;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int Count
        {
            get
            {
                return this._Count;
            }
            set
            {
                this._Count = value;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private System.DateTime _IssueDate;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public System.DateTime IssueDate
        {
            get
            {
                return this._IssueDate;
            }
            set
            {
                this._IssueDate = value;
            }
        }

        /// <summary>
        /// Neither this nor IssueDate is checked for order or DateTimeKind.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private System.DateTime _ProductExpiration;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public System.DateTime ProductExpiration
        {
            get
            {
                return this._ProductExpiration;
            }
            set
            {
                this._ProductExpiration = value;
            }
        }
    }
}
