using System.Collections.Generic;
using System.Linq;
using Eplan.EplApi.DataModel;
using Eplan.EplApi.MasterData;
using Cyvirex.Application.Framework;
using Cyvirex.Common.Tools;
using Cyvirex.Configuration;

namespace Eplan.EplAddin.RenroDex
{
    /*
     * Singelton wrapper class to the Masterdata database, in singelton mode to safe time in the verification!
     */
    public sealed class MDBHelper
    {
        /// <summary>
        /// Shared across verification calls so the parts database is opened once per inspection.
        /// </summary>
        private static MDBHelper _MDBHelper = null;
        private static MDPartsDatabase _MdB = null;

        private readonly IConfigManager _configManager = ServiceProvider.GetService<IConfigManager>();

        public List<MDConnectionPointInfo> oConnPointPatterns = new List<MDConnectionPointInfo>();
        
        MDBHelper()
        {
            ConnectToMDB();
        }

        /// <summary>
        /// Opens the parts database on first access; after DeInit the next access reconnects.
        /// </summary>
        public static MDBHelper GetInstance
        {
            get
            {
                if (_MDBHelper == null)
                {
                    _MDBHelper = new MDBHelper();
                }
                return _MDBHelper;
            }
        }
            
        /// <summary>
        /// Checks if part is on a list of accessories for a main part
        /// </summary>
        /// <param name="accessory"></param>
        /// <param name="mainPart"></param>
        /// <returns>returns if an accessory is allowed for for a main part</returns>
        public bool CheckIfAccessoryIsOnListOfAccessoriesOfTheMainPart(Article accessory, Article mainPart)
        {
            // Both stay null when the database or either article is missing, giving false below.
            MDPart mdPartAccessory = null;
            MDPart mdPartMainPart = null;
            if (_MdB != null && mainPart != null && accessory != null)
            {

                // The main part is looked up with its variant; the accessory only by part number.
                mdPartMainPart = _MdB.GetPart(mainPart.PartNr, mainPart.VariantNr);
                mdPartAccessory = _MdB.GetPart(accessory.PartNr);
            }

            if (mdPartMainPart == null || mdPartAccessory == null) return false;
            foreach (var accessoryPosition in mdPartMainPart.AccessoryPositions)
            {
                if (accessoryPosition.Type == MDPartsDatabaseItem.Enums.Type.AccessoryList)
                {
                    if ((string) accessoryPosition.Name == mdPartAccessory.PartNr)
                    {
                        return true;
                    }
                }
                else if (accessoryPosition.Type == MDPartsDatabaseItem.Enums.Type.AccessoryListReference)
                {
                    if (CheckIfAccessoryListContainsPartNumber(accessoryPosition, mdPartAccessory.PartNr))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private bool CheckIfAccessoryListContainsPartNumber(MDAccessoryPosition accessoryList,
            string partNumber)
        {
            // Only list references have a nested list to scan; other position types give false.
            if (accessoryList.Type == MDPartsDatabaseItem.Enums.Type.AccessoryListReference)
            {
                foreach (var accessoryListPosition in accessoryList.AccessoryList.AccessoryListPositions)
                {
                    if (accessoryListPosition.PartNr == partNumber)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private void ConnectToMDB()
        {
            var mdPartManagement = new MDPartsManagement();
            _MdB = mdPartManagement.OpenDatabase();
        }

        /// <summary>
        /// Checks if part number is available in MDB Database
        /// </summary>
        /// <param name="partNr"></param>
        /// <returns>returns if the searched part number exists inside of the MDB Database</returns>
        public bool CheckIfFileExistInMDBDatabase(string partNr)
        {
            // Assumes the database is open; a null connection throws here.
            using (var propList = new MDPartsDatabaseItemPropertyList())
            {
                propList.ARTICLE_PARTNR = partNr;
                return _MdB.GetParts(propList).Length > 0;
            }
        }

        /// <summary>
        /// Close and unregister connection to MDB Database
        /// </summary>
        public static void DeInit()
        {
            // Closing only an open database allows DeInit to be called repeatedly.
            if (_MdB != null && _MdB.IsOpen)
            {
                _MdB.Close();
            }
            if (_MDBHelper != null)
            {
                _MDBHelper = null;
            }
        }

        /// <summary>
        /// Checks if an article is inside of the marking material group
        /// </summary>
        /// <param name="article">Article to check for a configured marking material subgroup</param>
        /// <returns>Returns if an article is inside of the marking material group</returns>
        internal bool CheckIfArticleIsInCorrecSubgroup(Article article)
        {
            // True only for parts in the accessories product group whose subgroup number is in the
            // configured marking material subgroups.
            var mdPartMainPart = _MdB.GetPart(article.PartNr);
            if (mdPartMainPart != null && mdPartMainPart.ProductGroup == MDPartsDatabaseItem.Enums.ProductGroup.Accessories)
            {
                var subGroup = mdPartMainPart.Properties.ARTICLE_PRODUCTSUBGROUP.ToInt();

                if (_configManager.GlobalConfig.MarkingMaterialSubgroups.Any(subgroupFromGlobal => subGroup == subgroupFromGlobal))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
