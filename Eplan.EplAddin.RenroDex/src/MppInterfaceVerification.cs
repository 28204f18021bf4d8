/*
 * EPLAN check run on each object. For a terminal with article references, the first reference is
 * taken as the main part and the remaining ones as accessories. An error is reported unless at
 * least one accessory is on the main part's accessory list and also in a configured marking
 * material subgroup. All objects in one inspection share the MDBHelper database connection, which
 * is closed when the inspection ends.
 */
using Eplan.EplAddin.RenroDex;
using Eplan.EplApi.Base;
using Eplan.EplApi.DataModel;
using Eplan.EplApi.DataModel.EObjects;
using Eplan.EplApi.EServices;
using Cyvirex.Application.Localization;

namespace Eplan.EplAddin.RenroDex
{
    public class MppInterfaceVerification : Verification
    {
        // the id of the error message is defined here
        private int m_iMessageId = 200;

        public MppInterfaceVerification()
        {
        }

        public override void Execute(StorableObject oStorable)
        {
            // The first access opens the parts database; later objects reuse it until
            // OnEndInspection.
            var db = MDBHelper.GetInstance;
            if (oStorable is Terminal && ((Terminal) oStorable).CanHaveArticleData &&
                ((Terminal) oStorable).ArticleReferences.Length > 0)
            {
                Article mainPart = null;
                var accessoryIsAllowed = false;
                foreach (var accessoryPartReference in ((Terminal) oStorable).ArticleReferences)
                {
                    if (mainPart == null)
                    {
                        // Only the first reference becomes the main part; every later reference is
                        // tested as an accessory.
                        mainPart = accessoryPartReference.Article;
                        if (mainPart == null)
                        {
                            // If the first reference has no article, a fixed message is raised and
                            // the loop stops. mainPart stays null, so no check error follows.
                            var exception = new BaseException(
                                string.Format(StringDefinitions.EplanAddinMissingPartError,
                                    ((Terminal) oStorable).Name), MessageLevel.Error);
                            exception.FixMessage();
                            break;
                        }
                    }
                    else if (db.CheckIfAccessoryIsOnListOfAccessoriesOfTheMainPart(accessoryPartReference.Article, mainPart) && db.CheckIfArticleIsInCorrecSubgroup(accessoryPartReference.Article))
                    {
                        accessoryIsAllowed = true;
                    }
                }
                // Example: a terminal with only a main part has no accessories, so
                // accessoryIsAllowed stays false and an error is reported.
                if (mainPart != null && !accessoryIsAllowed)
                {
                    DoErrorMessage(oStorable,
                        string.Format(StringDefinitions.EplanAddinDoErrorMessageText,
                            ((Terminal) oStorable).Name, mainPart.PartNr));
                }
            }
        }

        public override void OnEndInspection()
        {
            // Closes the database and drops the singleton, so the next inspection opens a fresh
            // connection.
            MDBHelper.DeInit();
        }

        public override void OnRegister(ref string strName, ref int iOrdinal)
        {
            strName = AddInModule.QualityCheckName;
            iOrdinal = 30;
        }

        public override void OnStartInspection(bool bOnline)
        {
        }

        public override string GetMessageText()
        {
            return StringDefinitions.EplanAddinVerificationMessage;
        }

        public override void DoHelp()
        {
        }

        /// <summary>
        /// Registers the check's messages in the Externals region with ERROR classification and
        /// ordinal 20.
        /// </summary>
        public override void OnRegister(ref string strCreator, ref IMessage.Region eRegion, ref int iMessageId,
            ref IMessage.Classification eClassification, ref int iOrdinal)
        {
            strCreator = ""; // no creator
            eRegion = IMessage.Region.Externals;
            iMessageId = m_iMessageId; // Message id
            eClassification = IMessage.Classification.ERROR; // the classification
            iOrdinal = 20; // message ordinal in the message window
        }
    }
}
