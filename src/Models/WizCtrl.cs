/*
 * Holds the state of a setup wizard: the current page, the mode and check flags for a new or
 * existing installation. Reset prepares a fresh run by clearing the checks and moving to the
 * new-installation page. ResetExistingInstallation instead marks every check as passed and
 * switches to edit mode. Newtonsoft.Json skips userNameValidated.
 */
using Newtonsoft.Json;

namespace TelriVex.Models
{
    public class WizCtrl
    {
        public WizardPage pageAct;
        public bool pageLoaded;
        public bool ActiveWizard;
        public WizMode mode;
        public bool macChecked;
        public bool macOK;
        public bool ignoreMacOnlyTemplate;
        public bool instCreated;
        public bool cityChecked;
        public bool mixerDeleted;
        public EnoState enoState;
        public bool enoAllowAdr0;
        [JsonIgnore]
        public bool userNameValidated;  // Not saved
        /// <summary>
        /// "None" means no template, and both reset methods restore it.
        /// </summary>
        public string templateName = "None";
        public bool passwordOK;
        public bool createOk;
        public bool publishedOk;

        public void Home()
        {
            pageAct = WizardPage.HOME;
        }

        /// <summary>
        /// Leaves mode, enoState, enoAllowAdr0, createOk, publishedOk, pageLoaded and
        /// userNameValidated unchanged, so callers must set those themselves.
        /// </summary>
        public void Reset()
        {
            pageAct = WizardPage.NEW_INST;
            macChecked = false;
            macOK = false;
            cityChecked = false;
            instCreated = false;
            templateName = "None";
            passwordOK = false;
            ignoreMacOnlyTemplate = false;
            mixerDeleted = false;
            ActiveWizard = false;
        }

        /// <summary>
        /// Also sets mode to EDIT, but leaves the Enocean state and the create and publish flags
        /// untouched.
        /// </summary>
        public void ResetExistingInstallation()
        {
            pageAct = WizardPage.HOME;
            macChecked = true;
            macOK = true;
            cityChecked = true;
            instCreated = true;
            templateName = "None";
            passwordOK = true;
            ignoreMacOnlyTemplate = false;
            mixerDeleted = false;
            mode = WizMode.EDIT;
            ActiveWizard = false;
        }

        public static void Forward()
        {
        }

        public static void Reverse()
        {
        }

        public enum WizMode
        {
            IDLE,
            CREATE,
            EDIT,
            TEMPLATE_ONLY
        }

        public enum EnoState
        {
            IDLE,
            ADDING,
            EDIT,
            DELETE
        }
    }
}
