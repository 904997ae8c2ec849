/*
 * Base form that holds a data service for derived forms, plus a license flag that starts true; the
 * parameterless constructor exists only for the designer and leaves dataService null.
 */
using System.ComponentModel;
using WelriFen.DAL2;

namespace WelriFen.App
{
    public class DataForm : Form
    {
        protected IDataService? dataService;

        /// <summary>
        /// Hidden from designer serialization, so the designer never writes this flag into
        /// generated form code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLicenseActive { get; set; } = true;

        /// <summary>
        /// Only for designer support! Use other ctor for normal construction!
        /// </summary>
        [Obsolete("Only for designer support. Use other overload for normal construction.")]
        public DataForm()
        {
        }

        public DataForm(IDataService dataService)
        {
            this.dataService = dataService;
        }
    }
}
