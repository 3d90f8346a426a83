/*
 * A small holder of state: status and current-activity message strings, a list of dependent tree
 * node names, a UI update delegate, a cleanup delegate and a flag for removing nodes not in that
 * list. Every constructor first calls init to reset all of them to defaults, then sets only the
 * values it receives.
 */
using System;
using System.Collections.Generic;

namespace BellaNia {
    public class BRIBERIOUserState
    {
        public delegate void UpdateUIFunct(Object obj);
        public delegate void CleanUpFunct();

        /// <summary>
        /// Unlike the other members, this is a public field, so callers can replace it after
        /// construction.
        /// </summary>
        public UpdateUIFunct UpdateUIMethod = null;

        private string CurrentActivityMsgStr = null;

        public string  currentActivityMsgStr
        {
            get { return CurrentActivityMsgStr; }
            set { CurrentActivityMsgStr = value; }
        }

        private string StatusMsgStr = null;

        public string statusMsgStr
        {
            get { return StatusMsgStr; }
            set { StatusMsgStr = value; }
        }

        private List<string> NamesOfDependendTreeNodes = null;

        public List<string> namesOfDependendTreeNodes
        {
            get { return NamesOfDependendTreeNodes; }
            set { NamesOfDependendTreeNodes = value; }
        }

        private CleanUpFunct CleanupFunct = null;
        public CleanUpFunct CleanupFunction
        {
            set { CleanupFunct = value; }
            get { return CleanupFunct; }
        }

        /// <summary>
        /// Defaults to true. Only the cleanup constructor forces it to false; two others take it as
        /// an argument.
        /// </summary>
        private bool RemoveNodeNotInDependList = true;
        public bool bRemoveNodeNotInDependList
        {
            set { RemoveNodeNotInDependList = value; }
            get { return RemoveNodeNotInDependList;  }
        }

        /// <summary>
        /// Restores the same defaults as the field initializers: null strings, list and delegates,
        /// and true for the removal flag.
        /// </summary>
        void init()
        {
            StatusMsgStr = null;
            NamesOfDependendTreeNodes = null;
            CleanupFunction = null;
            UpdateUIMethod = null;
            CurrentActivityMsgStr = null;
            RemoveNodeNotInDependList = true;
        }

        public BRIBERIOUserState()
        {
            init();
        }

        public BRIBERIOUserState(UpdateUIFunct UpdateUI)
        {
            init();
            UpdateUIMethod = UpdateUI;
        }

        public BRIBERIOUserState(string StatusStr)
        {
            init();
            StatusMsgStr  = StatusStr;
        }

        public BRIBERIOUserState(string StatusStr,string CurrActivityMsg)
        {
            init();
            StatusMsgStr = StatusStr;
            currentActivityMsgStr = CurrActivityMsg;
        }

        public BRIBERIOUserState(List<string> ListOfNodeTreeNames)
        {
            init();
            // Copies the caller's list, so later changes to that list do not reach this state. A
            // null list makes the List constructor throw ArgumentNullException.
            NamesOfDependendTreeNodes = new List<string>(ListOfNodeTreeNames);
        }

        public BRIBERIOUserState(List<string> ListOfNodeTreeNames, bool bRemoveNodes)
        {
            init();
            NamesOfDependendTreeNodes = new List<string>(ListOfNodeTreeNames);
            RemoveNodeNotInDependList = bRemoveNodes;
        }


        public BRIBERIOUserState(List<string> ListOfNodeTreeNames, UpdateUIFunct UpdateUI,bool bRemoveNodes)
        {
            init();
            NamesOfDependendTreeNodes = new List<string>(ListOfNodeTreeNames);
            UpdateUIMethod = UpdateUI;
            RemoveNodeNotInDependList = bRemoveNodes;
        }

        public BRIBERIOUserState(List<string> ListOfNodeTreeNames, CleanUpFunct cleanupfunct)
        {
            init();
            NamesOfDependendTreeNodes = new List<string>(ListOfNodeTreeNames);
            CleanupFunction = cleanupfunct;
            // Passing a cleanup function always turns node removal off; no other constructor sets
            // both.
            RemoveNodeNotInDependList = false;
        }

        public BRIBERIOUserState(string StatusStr, List<string> ListOfNames)
        {
            init();
            // Combines a status message with a copied name list; the removal flag keeps its
            // default of true.
            StatusMsgStr = StatusStr;
            NamesOfDependendTreeNodes = new List<string>(ListOfNames);
        }
    }
}
