/*
 * Hosts an ALACharacterSelection control on a tool strip. The constructor builds the control from
 * its arguments and hands it to ToolStripControlHost. The properties give typed access to that
 * control and to its ListOfInsertedCharacters, and the event overrides only call the base class.
 */
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using UtilityLib;

namespace Connex
{
    internal class ToolStripALAEntry : System.Windows.Forms.ToolStripControlHost
    {
        public ToolStripALAEntry(string sExePath, ToolStripComboBox tsCombo, int nStartInsertionPoint, Form parent,
            ProfileSettings profileSettings )
            : base(new ALACharacterSelection(sExePath, tsCombo, nStartInsertionPoint, parent, profileSettings))
        {
        }

        public ALACharacterSelection ALACharacterSelectionControl
        {
            get
            {
                // The base constructor always receives an ALACharacterSelection, so this cast
                // returns that instance.
                return Control as ALACharacterSelection;
            }
        }

        public string ListOfInsertedCharacters
        {
            get
            {
                return ALACharacterSelectionControl.ListOfInsertedCharacters;
            }
        }

        protected override void OnSubscribeControlEvents(Control c)
        {
            base.OnSubscribeControlEvents(c);
        }


        protected override void OnUnsubscribeControlEvents(Control c)
        {
            base.OnUnsubscribeControlEvents(c);
        }
    }
}
