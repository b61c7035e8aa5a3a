/*
 * Holds state shared by the main window: a bundle of a data table, option lists, a stage number
 * and selected indices, plus one static service client and static login fields.
 */
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.ServiceModel;
using DataProxy;
using RetailGalleryIII.PeldevelImageServer;

namespace RetailGalleryIII
{
    /// <summary>
    /// MainForm - the main window of the application
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form, Peldevel.Gallery.Devices.AuraConnection.IAcceptAuraConnection
    {

        /// <summary>
        /// Because this is a struct, assigning it copies every field, yet copies still share the
        /// same DataTable and ArrayList objects.
        /// </summary>
        public struct imageWizardListsStruct
        {
            public DataTable _gridTable;
            public ArrayList _typeList;
            public ArrayList _makeList;
            public ArrayList _modelList;
            public ArrayList _styleList;
            public ArrayList _topwoodList;
            public ArrayList _backwoodList;
            public ArrayList _micmakeList;
            public ArrayList _micmodelList;
            public ArrayList _stage1List;
            public ArrayList _stage2List;
            public ArrayList _stage3List;
            public int _stage;
            public int _typeSelectedIndex;
            public int _styleSelectedIndex;
            public int _makeSelectedIndex;
            public int _modelSelectedIndex;
            public int _topwoodSelectedIndex;
            public int _backwoodSelectedIndex;
            public int _micmakeSelectedIndex;
            public int _micmodelSelectedIndex;
        }


        /// <summary>
        /// Built from the named endpoint section in the application configuration; being static,
        /// one client serves every MainForm instance, and a bad configuration fails type
        /// initialization.
        /// </summary>
        static PeldevelImageServer.ApplicationSync_AJAXClient _peldevelImageServer = new PeldevelImageServer.ApplicationSync_AJAXClient("BasicHttpBinding_ApplicationSync_AJAX");

        /// <summary>
        /// These static values are process-wide, starting null and false until set.
        /// </summary>
        public static string UserName = null;
        public static string Password = null;
        public static bool IsLoggedIn = false;
    }
}
