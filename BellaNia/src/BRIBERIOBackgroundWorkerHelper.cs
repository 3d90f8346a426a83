/*
 * Runs printer-communication jobs on a BackgroundWorker and mirrors their progress in the progress
 * form and the configuration tree. DoWork and BackGroundWorkderForSendEventHandler run on the
 * worker: they open a DO_DLP channel, do the job, turn a DO_StatusException into a cancelled run
 * with an error status line, and close the channel in finally once it exists. The wait helpers are
 * called from inside those jobs; they report countdowns through ReportProgress and throw
 * DO_StatusException when cancellation is pending. ProgressChanged or
 * ProgressChangedWithUpdateData consume the BRIBERIOUserState objects reported along the way, and
 * a report of 100 percent triggers their tree refresh; RunWorkerCompleted resets the form
 * afterwards.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using ValleVo;

namespace BellaNia
{
    public class BRIBERIOBackgroundWorkerHelper
    {
        /// <summary>
        /// Signature of the job DoWork runs after opening the channel; the channel is passed by
        /// ref, so if the job replaces it, DoWork's finally closes the replacement.
        /// </summary>
        public delegate void DoWorkThreadFunct(object sender, DoWorkEventArgs e, ref DO_DLP DLPCmds, object param);
        /// <summary>
        /// Receives the printer's reply to the configuration query so the caller can update the
        /// node's values from it.
        /// </summary>
        public delegate void ParseCmdTableForCurrentValueFunct(string CmdStr);

        /// <summary>
        /// Wraps a job in channel setup and teardown: create the channel, report its message, open
        /// it, then run WorkerThreadFunct with param. Only DO_StatusException is caught here; any
        /// other exception leaves DoWork after finally has closed the channel.
        /// </summary>
        public void DoWork(object sender, DoWorkEventArgs e, DoWorkThreadFunct WorkerThreadFunct, 
                            object param)
        {
            string strMsg = "";
            DO_DLP DLPCmds = null;
            int nPercentCompleted = 0;

            /* Because the return value of sender object is "object", need to cast this guy to 
            * BackgroundWorker. 
            */
            BackgroundWorker bgw = sender as BackgroundWorker;
            try
            {
                // CreateCommunicationChannelObject fills strMsg through ref, and that text is the
                // first status line reported.
                DLPCmds = BRIBERIO.MainForm.CreateCommunicationChannelObject(ref strMsg, false);

                bgw.ReportProgress(nPercentCompleted, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsg)));
               
                // A channel that will not open is turned into a DO_StatusException, so it follows
                // the same cancel-and-report path as failures inside the job.
                if (DLPCmds.OpenCommChannel() == false)
                    throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL_FAILED"));

                /* Call the primary thread method.
                 */ 
                WorkerThreadFunct(sender, e, ref DLPCmds, param);
            }
            catch (DO_StatusException DOex)
            {
                strMsg = DOex.StatusStr;

                // Marks the run cancelled so RunWorkerCompleted sees e.Cancelled and does not
                // auto-close the progress form, leaving the error line visible.
                e.Cancel = true;
                bgw.ReportProgress(nPercentCompleted, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(strMsg)));
            }
            finally
            {
                // DLPCmds is null when channel creation itself threw, so there is nothing to
                // close; otherwise the close message is reported before the channel is closed.
                if (DLPCmds != null)
                {
                    strMsg = BRIBERIO.GetTextFromResource("BRIBERIO_CLOSE_COMMUNICATION_CHANNEL");
                    bgw.ReportProgress(nPercentCompleted, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsg)));

                    DLPCmds.CloseCommChannel();
                }
            }
        }

        // This method moves the Progress Bar as required.
        public void ProgressChanged(object sender, ProgressChangedEventArgs e, string MsgIDStr)
        {
            // Handles every progress report for the plain variant: any report can run a UI
            // callback, replace the current-activity text, move the bar and append a status line,
            // while a report of exactly 100 also runs the completion steps below.
            string strMsg;
            BRIBERIOUserState CurUserState = null;

            // The as-cast yields null for a UserState of any other type, and then every
            // state-driven step below is skipped.
            if (e.UserState != null)
                CurUserState = e.UserState as BRIBERIOUserState;

            
             if ((CurUserState != null) && (CurUserState.UpdateUIMethod != null))
                    CurUserState.UpdateUIMethod(null);

            if (CurUserState != null && CurUserState.currentActivityMsgStr != null)
                BRIBERIO.MainForm.g_BRIBERIOProgressForm.CurrentActivityTextBox.Text = CurUserState.currentActivityMsgStr;

            // The percentage goes to the bar only while the form shows it.
            if (BRIBERIO.MainForm.g_BRIBERIOProgressForm.bIsProgressBarVisible())
                BRIBERIO.MainForm.g_BRIBERIOProgressForm.SetProgressBarValue(e.ProgressPercentage);
        

            // Only an exact 100 counts as completion; the send handler reports 100 once, after the
            // reply has been parsed.
            if (e.ProgressPercentage == 100)
            {
                strMsg = BRIBERIO.GetTextFromResource(MsgIDStr);

                BRIBERIO.MainForm.g_BRIBERIOProgressForm.CurrentActivityTextBox.Text = strMsg;
                BRIBERIO.MainForm.g_BRIBERIOProgressForm.AddStatusMessage(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsg));

                if ((CurUserState != null) && (CurUserState.namesOfDependendTreeNodes != null) && CurUserState.namesOfDependendTreeNodes.Count > 0)
                {
                    // The loop walks g_List_Of_Nodes rather than the tree's own collection, so
                    // removing tree nodes does not change the sequence being enumerated; the root
                    // name is never removed, and a name with no child under Nodes[0] gets null
                    // from the key indexer and is skipped.
                    if (CurUserState.bRemoveNodeNotInDependList)
                    {
                        foreach (string nodename in BRIBERIO.MainForm.g_List_Of_Nodes)
                        {
                            if (nodename != "PrinterRootNode" && !CurUserState.namesOfDependendTreeNodes.Contains(nodename))
                            {
                                // A NullReferenceException raised while looking up or removing a
                                // node is swallowed so the remaining names are still processed.
                                try
                                {
                                    if (BRIBERIO.MainForm.treeViewBRIBERIO.Nodes[0].Nodes[nodename] != null)
                                        BRIBERIO.MainForm.treeViewBRIBERIO.Nodes[0].Nodes[nodename].Remove();
                                }
                                catch (NullReferenceException)
                                {

                                }
                            }
                        }
                    }
                    // Each listed node that exists under the root reloads from the shared
                    // g_DLP_PrinterObject; names missing from the tree are skipped.
                    foreach (string nodename in CurUserState.namesOfDependendTreeNodes)
                    {

                        BRIBERIOGenericConfigurePrinterTreeNode UpdateNode = (BRIBERIOGenericConfigurePrinterTreeNode)BRIBERIO.MainForm.treeViewBRIBERIO.Nodes[0].Nodes[nodename];
                        if (UpdateNode != null)

                            UpdateNode.populateData(BRIBERIO.MainForm.g_DLP_PrinterObject);
                    }
                }

                // The selected node is refreshed here only if it is not in the list, so it is not
                // populated twice; for example, with list {"A"} and "B" selected, both A and B are
                // populated. When the list is null or empty, this step does not populate the
                // selected node.
                BRIBERIOGenericConfigurePrinterTreeNode currentNode = (BRIBERIOGenericConfigurePrinterTreeNode)BRIBERIO.MainForm.treeViewBRIBERIO.SelectedNode;
                if (currentNode != null &&
                        CurUserState != null &&
                        CurUserState.namesOfDependendTreeNodes != null && CurUserState.namesOfDependendTreeNodes.Count > 0 &&
                        !CurUserState.namesOfDependendTreeNodes.Contains(currentNode.Name))
                {
                    currentNode.populateData(BRIBERIO.MainForm.g_DLP_PrinterObject);
                }
                // Unless the root itself is selected, the root node is repopulated as well.
                if (currentNode != null && currentNode.Name != "PrinterRootNode")
                {
                    BRIBERIOGenericConfigurePrinterTreeNode RootNode = (BRIBERIOGenericConfigurePrinterTreeNode)BRIBERIO.MainForm.treeViewBRIBERIO.Nodes[0];
                    RootNode.populateData(BRIBERIO.MainForm.g_DLP_PrinterObject);
                }



                // The cleanup callback runs last, after all tree refreshes, and only on the 100
                // percent report.
                if (CurUserState != null && CurUserState.CleanupFunction != null)
                    CurUserState.CleanupFunction();
            }

            // A non-empty status line is appended for every report; on the 100 percent report it
            // follows the completion message.
            if (CurUserState != null && CurUserState.statusMsgStr != null && CurUserState.statusMsgStr.Length > 0)
                BRIBERIO.MainForm.g_BRIBERIOProgressForm.AddStatusMessage(CurUserState.statusMsgStr);
        }

         //  modified version to have an extra step to update the content of other nodes
        // after the execution of a command. Otherwise parameters in other panels may not
        // match any longer with the printer config.
        public void ProgressChangedWithUpdateData(object sender, ProgressChangedEventArgs e, string MsgIDStr)
        {
            // Unlike ProgressChanged, this variant runs no UI callback, does not set the activity
            // text from the state and does not move the progress bar; apart from the trailing
            // status line it acts only on the 100 percent report.
            string strMsg;
            BRIBERIOUserState CurUserState = null;

  
            if (e.UserState != null)
                CurUserState = e.UserState as BRIBERIOUserState;

           

            if (e.ProgressPercentage == 100)
            {
                strMsg = BRIBERIO.GetTextFromResource(MsgIDStr);

                BRIBERIO.MainForm.g_BRIBERIOProgressForm.CurrentActivityTextBox.Text = strMsg;
                BRIBERIO.MainForm.g_BRIBERIOProgressForm.AddStatusMessage(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsg));

                if ((CurUserState != null) && (CurUserState.namesOfDependendTreeNodes != null) && 
                    CurUserState.namesOfDependendTreeNodes.Count > 0)
                {
                    // Only a full node list (the one that removes the nodes not in it) rebuilds
                    // the tree; a partial list refreshes its nodes in the tree as it is.
                    if (CurUserState.bRemoveNodeNotInDependList)
                    {
                    // The selected node's name is read before InitConfigurationTree re-initializes
                    // the tree, and the selection is restored by that name afterwards:
                    // "PrinterRootNode" maps to Nodes[0], any other name is looked up under it.
                    string selectedtreenodename = BRIBERIO.MainForm.treeViewBRIBERIO.SelectedNode.Name;
                    // trigger selection of the node
                    // re-init the tree nodes and UI 
                    BRIBERIO.MainForm.InitConfigurationTree();
                    if (selectedtreenodename.CompareTo("PrinterRootNode") == 0)
                        BRIBERIO.MainForm.treeViewBRIBERIO.SelectedNode = BRIBERIO.MainForm.treeViewBRIBERIO.Nodes[0];
                    else
                        BRIBERIO.MainForm.treeViewBRIBERIO.SelectedNode = BRIBERIO.MainForm.treeViewBRIBERIO.Nodes[0].Nodes[selectedtreenodename];

                        // After the rebuild and reselection, tree nodes whose names are not in the
                        // list are removed, the same pruning ProgressChanged performs, with
                        // NullReferenceException swallowed per name.
                        foreach (string nodename in BRIBERIO.MainForm.g_List_Of_Nodes)
                        {
                            if (nodename != "PrinterRootNode" && !CurUserState.namesOfDependendTreeNodes.Contains(nodename))
                            {
                                try
                                {
                                    if (BRIBERIO.MainForm.treeViewBRIBERIO.Nodes[0].Nodes[nodename] != null)
                                        BRIBERIO.MainForm.treeViewBRIBERIO.Nodes[0].Nodes[nodename].Remove();
                                }
                                catch (NullReferenceException)
                                {

                                }
                            }
                        }
                    }
                    ((BRIBERIOGenericConfigurePrinterTreeNode)BRIBERIO.MainForm.treeViewBRIBERIO.Nodes[0]).populateData(BRIBERIO.MainForm.g_DLP_PrinterObject);
                    // The root has just been repopulated whether or not the tree was rebuilt; each
                    // listed node that exists is then repopulated from g_DLP_PrinterObject.
                    foreach (string nodename in CurUserState.namesOfDependendTreeNodes)
                    {

                        BRIBERIOGenericConfigurePrinterTreeNode UpdateNode = (BRIBERIOGenericConfigurePrinterTreeNode)BRIBERIO.MainForm.treeViewBRIBERIO.Nodes[0].Nodes[nodename];
                        if (UpdateNode != null)
                            UpdateNode.populateData(BRIBERIO.MainForm.g_DLP_PrinterObject);
                    }

                    // Here the selected node gets updateData rather than populateData, and only
                    // when the list does not already contain its name.
                    BRIBERIOGenericConfigurePrinterTreeNode currentNode = (BRIBERIOGenericConfigurePrinterTreeNode)BRIBERIO.MainForm.treeViewBRIBERIO.SelectedNode;
                    if (!CurUserState.namesOfDependendTreeNodes.Contains(currentNode.Name))
                    {
                        currentNode.updateData(BRIBERIO.MainForm.g_DLP_PrinterObject);
                    }
                    
                }
                else
                {
                    // With no state or an empty list, nothing is repopulated and only the selected
                    // node gets updateData.
                    BRIBERIOGenericConfigurePrinterTreeNode currentNode = (BRIBERIOGenericConfigurePrinterTreeNode)BRIBERIO.MainForm.treeViewBRIBERIO.SelectedNode;
                    currentNode.updateData(BRIBERIO.MainForm.g_DLP_PrinterObject);
                }
                // As in ProgressChanged, the cleanup callback runs after the tree work of the 100
                // percent report.
                if (CurUserState != null && CurUserState.CleanupFunction != null)
                    CurUserState.CleanupFunction();
            }

            if (CurUserState != null && CurUserState.statusMsgStr != null && CurUserState.statusMsgStr.Length > 0)
                BRIBERIO.MainForm.g_BRIBERIOProgressForm.AddStatusMessage(CurUserState.statusMsgStr);
        }

        /// <summary>
        /// Runs after the worker finishes: sets the status bar back to ready, shows and logs the
        /// resource text for MsgIDStr, swaps the Abort button for an enabled Close button and hides
        /// the bar.
        /// </summary>
        public void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e, string MsgIDStr)
        {
            BRIBERIO.MainForm.toolStripStatusLabelBRIBERIO.Text = BRIBERIO.GetTextFromResource("BRIBERIO_STATUS_READY");
            string strMsg = BRIBERIO.GetTextFromResource(MsgIDStr);


            BRIBERIO.MainForm.g_BRIBERIOProgressForm.CurrentActivityTextBox.Text = strMsg;
            BRIBERIO.MainForm.g_BRIBERIOProgressForm.AddStatusMessage(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsg));

            BRIBERIO.MainForm.g_BRIBERIOProgressForm.CloseButton.Show();
            BRIBERIO.MainForm.g_BRIBERIOProgressForm.CloseButton.Enabled = true;
            BRIBERIO.MainForm.g_BRIBERIOProgressForm.AbortButton.Hide();
            BRIBERIO.MainForm.g_BRIBERIOProgressForm.ShowProgressBar(false);


            // The form closes on its own only when the run was not cancelled and the auto-close
            // box is ticked; a caught DO_StatusException sets e.Cancel, so those runs stay open
            // for reading.
            if (!e.Cancelled && BRIBERIO.MainForm.g_BRIBERIOProgressForm.AutoCloseFormCB.Checked)
            {
                BRIBERIO.MainForm.g_BRIBERIOProgressForm.Close();

            }
        }

        /// <summary>
        /// Blocks the worker thread for about nMiliSecondsDelay in one-second steps, reporting the
        /// remaining whole seconds at each step through the resource format string.
        /// </summary>
        public void Wait(int nMiliSecondsDelay, BackgroundWorker bgw, DoWorkEventArgs e)
        {
            string strMsg, strMsgTemp;
            int nDelay = nMiliSecondsDelay;
            int nDelayDecrement = 1000;
            int nPercentCompleted = 0;

            strMsg = BRIBERIO.GetTextFromResource("BRIBERIO_WAIT_FOR_A_FEW_SECONDS");
            do
            {
                // The decrement comes before the report, so the count shown is the time left after
                // this sleep: 3000 ms reads 2, 1, 0 over three sleeps. 2500 ms also sleeps three
                // times (1500, 500, then clamped to 0), and a delay of zero or less still reports
                // 0 and sleeps once, since the body runs before the test.
                nDelay -= nDelayDecrement;
                if (nDelay < 0)
                    nDelay = 0;

                strMsgTemp = string.Format(strMsg, nDelay / 1000);
                bgw.ReportProgress(nPercentCompleted, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsgTemp)));

                System.Threading.Thread.Sleep(nDelayDecrement);

                /* This will check if the user closes the form or decided to abort the operation.
                 * However, this is only effective if this routine is called between 2 primitive
                 * DLP commands. If the last primitive DLP command is still not finished, well
                 * have to wait until the next one.
                 */
                if (bgw.CancellationPending)
                {
                    // Cancellation is checked only after each sleep, so an abort can wait up to a
                    // second; the DO_StatusException unwinds to the caller's handler, such as the
                    // one in DoWork, which reports the abort message.
                    e.Cancel = true;
                    throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                }

            } while (nDelay > 0);
        }

        /// <summary>
        /// Polls the printer with an SOH "A" query until any reply arrives or the nTotalDelay
        /// budget runs out, returning true on a reply. There is no sleep between polls, so each
        /// pass lasts as long as the query takes.
        /// </summary>
        public bool WaitUpToOnCurrentConnection(DO_DLP DLPCmds, int nTotalDelay, BackgroundWorker bgw, DoWorkEventArgs e)
        {
            bool bConnectionWithPrinterEstablished = false;
            string strMsg, strMsgTemp;
            
            int nDelay = nTotalDelay;
            int nPercentCompleted = 0;
            int TimeDelayInMS = 0;
            string AreYouReadyCmdStr = DO_DLP_CommandTypes.SOH_STR + "A" + DO_DLP_CommandTypes.DLP_COMMAND_TERMINATOR;
            String TimeInSecStr = "";
            DO_StopWatch swatch = new DO_StopWatch();

            strMsg = BRIBERIO.GetTextFromResource("BRIBERIO_WAIT_UNTIL_EXPIRATION");

            do
            {
                // The budget shrinks by TimeDelayInMS, the stopwatch reading taken after the
                // previous query, so the first pass shows the full time. With 5000 ms and readings
                // of 2000 ms, the passes show 5, 3, 1 and 0, and a fourth query still runs before
                // the loop ends.
                nDelay -= TimeDelayInMS;
                if (nDelay < 0)
                    nDelay = 0;

                strMsgTemp = string.Format(strMsg, nDelay / 1000);
                bgw.ReportProgress(nPercentCompleted, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsgTemp)));

                swatch.Start();
                TimeInSecStr = DLPCmds.QueryViaCurrentConnection(AreYouReadyCmdStr, DO_DLP_CommandTypes.DLP_TERMINATOR_BYTE);
                swatch.Stop();
                TimeDelayInMS = (int)swatch.ElapseInMilliseconds();

                /* Check if communication with printer has been established.
                 */
                bgw.ReportProgress(nPercentCompleted, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(TimeInSecStr)));
                // Any non-empty reply counts as the printer being reachable; its content is only
                // shown in the status lines.
                if (TimeInSecStr.Length > 0)
                {
                    bConnectionWithPrinterEstablished = true;
                    break;
                }

                /* This will check if the user closes the form or decided to abort the operation.
                 * However, this is only effective if this routine is called between 2 primitive
                 * DLP commands. If the last primitive DLP command is still not finished, well
                 * have to wait until the next one.
                 */
                if (bgw.CancellationPending)
                {
                    e.Cancel = true;
                    throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                }
            } while (nDelay > 0);
            // false means the budget ran out without a reply; cancellation throws instead of
            // returning.
            return bConnectionWithPrinterEstablished;
        }

        /// <summary>
        /// Checks the channel's buffered byte count about once a second until it is positive or
        /// nTotalDelay runs out, and returns the last count, so 0 means nothing arrived.
        /// </summary>
        public int WaitForDataOnCurrentConnection(DO_DLP DLPCmds, int nTotalDelay, BackgroundWorker bgw, DoWorkEventArgs e)
        {
            string strMsg, strMsgTemp, strMsgForStatus;

            int nDelay = nTotalDelay;
            int nDelayDecrement = 1000;
            int nPercentCompleted = 0;
            int BytesToRead = 0;

            strMsg = BRIBERIO.GetTextFromResource("BRIBERIO_WAIT_UNTIL_EXPIRATION");
            do
            {
                // As in Wait, the countdown is decremented before it is shown; 3000 ms reads 2, 1,
                // 0.
                nDelay -= nDelayDecrement;
                if (nDelay < 0)
                    nDelay = 0;

                strMsgTemp = string.Format(strMsg, nDelay / 1000);
                bgw.ReportProgress(nPercentCompleted, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsgTemp)));

                BytesToRead = DLPCmds.BytesToRead();
                strMsgForStatus = BytesToRead.ToString() + " Bytes To Read.";
                bgw.ReportProgress(nPercentCompleted, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strMsgForStatus)));
                // Data is checked before cancellation, so bytes that arrived win over a pending
                // abort; the sleep comes after both checks, so a positive count returns at once,
                // while the final empty pass still sleeps one second before the loop ends.
                if (BytesToRead > 0)
                    break;

                /* This will check if the user closes the form or decided to abort the operation.
                 * However, this is only effective if this routine is called between 2 primitive
                 * DLP commands. If the last primitive DLP command is still not finished, well
                 * have to wait until the next one.
                 */
                if (bgw.CancellationPending)
                {
                    e.Cancel = true;
                    throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                }

                System.Threading.Thread.Sleep(nDelayDecrement);

            } while (nDelay > 0);

            return BytesToRead;
        }

        /// <summary>
        /// Polls the node's configuration query up to gs_Max_Num_Query_Retry times, one second
        /// apart, and returns the first reply of at least three characters, or the last reply if
        /// none was that long. The total elapsed seconds are reported at the end.
        /// </summary>
        public static string WaitForConfigurationQueryResultFromSelectedTreeNode(BRIBERIOGenericConfigurePrinterTreeNode SelectedNode,
                                                    BackgroundWorker bgw, DoWorkEventArgs e, int nPercentProgress, DO_DLP DLPCmds)
        {
            string StrTemp = "";
            string strMsgTemp = "";
            string QueryCmdStr = "";
            

            strMsgTemp = BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_PRINTER_CONFIGURATION");
            QueryCmdStr = SelectedNode.m_QueryCmd_For_Configuration;
            strMsgTemp = string.Format(strMsgTemp, QueryCmdStr);

            int NumRetry = BRIBERIO.gs_Max_Num_Query_Retry;
            string strMsgForStatus;
            DO_StopWatch swatch = new DO_StopWatch();
            swatch.Start();
            do
            {
                strMsgForStatus = strMsgTemp;
                // The first attempt shows the plain message and later ones append the remaining
                // count: with a maximum of 3, attempts run with NumRetry 3, 2 and 1, so the second
                // and third messages end in "2" and "1".
                if (NumRetry < BRIBERIO.gs_Max_Num_Query_Retry)
                    strMsgForStatus = strMsgForStatus + "  " + NumRetry.ToString();

                bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsgForStatus)));
                System.Threading.Thread.Sleep(1000);
                // On a virtual channel the main form waits for the connection to be ready before
                // every query.
                if (DLPCmds.IsCommChannelVirtual())
                    BRIBERIO.MainForm.WaitForVirtualConnectionToBeReady(DLPCmds, bgw, e, nPercentProgress);
                StrTemp = DLPCmds.QueryViaCurrentConnection(QueryCmdStr, DO_DLP_CommandTypes.DLP_TERMINATOR_BYTE, 3);

                // Cancellation is checked after the query returns and before its reply is judged,
                // so a pending abort discards a reply received on that pass.
                if (bgw.CancellationPending)
                {
                    e.Cancel = true;
                    throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                }
                /* bug fix - querying current config from a printer uses too
                 * much time. more than 180 seconds. Printer appears to be out of 
                 * sync with the driver's code. Need to be on query retry alert.
                 * Not a problem for NPA, small data sampled compared to ZPII.
                 */
                if (StrTemp.Length >= 3)
                    break;

            } while (--NumRetry > 0);

            swatch.Stop();

            strMsgTemp = BRIBERIO.GetTextFromResource("BRIBERIO_TOTAL_WAIT_TIME");
            strMsgTemp = string.Format(strMsgTemp, swatch.ElapseInSeconds().ToString());
            bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsgTemp)));
            return StrTemp;
        }

        /// <summary>
        /// Sends the selected node's configuration command, reads the configuration back, hands the
        /// reply to UpdateValueFunct and reports 100 percent, which starts the completion work in
        /// the ProgressChanged handler.
        /// </summary>
        public void BackGroundWorkderForSendEventHandler(object sender, DoWorkEventArgs e, BRIBERIOGenericConfigurePrinterTreeNode SelectedNode,
                                                                            ParseCmdTableForCurrentValueFunct UpdateValueFunct)
        {
            BackgroundWorker bgw = sender as BackgroundWorker;
            String strCmd = "";
            String strMsg = "";
            String strTemp = "";
            DO_DLP DLPCmds = null;
            int nPercentCompleted = 0;

            try
            {
                strCmd = SelectedNode.BuildConfigurationCmd();
                // A command of three characters or fewer is treated as nothing to send: the
                // handler returns before a channel exists and without a 100 percent report, so no
                // tree refresh follows.
                if (strCmd.Length <= 3)
                {
                    return;
                }

                DLPCmds = BRIBERIO.MainForm.CreateCommunicationChannelObject(ref strMsg, false);

                bgw.ReportProgress(nPercentCompleted, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsg)));

                strMsg = BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL");
                bgw.ReportProgress(nPercentCompleted, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsg)));
                if (DLPCmds.OpenCommChannel() == false)
                    throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL_FAILED"));

                strMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_CONFIGURE_VALUE_TO_PRINTER");
                strMsg = string.Format(strMsg, strCmd);
                bgw.ReportProgress(nPercentCompleted, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsg)));

                bgw.ReportProgress(nPercentCompleted, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strCmd)));
                // The configuration is read back straight after through the same channel;
                // WaitForConfigurationQueryResultFromSelectedTreeNode supplies the pause and the
                // retries.
                DLPCmds.SendCmdViaCurrentConnection(strCmd);


                strTemp = WaitForConfigurationQueryResultFromSelectedTreeNode(SelectedNode, bgw, e, nPercentCompleted, DLPCmds);

                bgw.ReportProgress(nPercentCompleted, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strTemp)));

                // UpdateValueFunct receives the reply even when it is shorter than three
                // characters, since the query helper returns its last reply after running out of
                // retries.
                UpdateValueFunct(strTemp);
                strMsg = BRIBERIO.GetTextFromResource("BRIBERIO_CONFIGURE_UPDATE_VALUE_DONE");
                // This is the only 100 percent report, and it comes after UpdateValueFunct has
                // parsed the reply, so the completion work runs after the parsing.
                bgw.ReportProgress(100, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsg)));
            }
            catch (DO_StatusException DOex)
            {
                strMsg = DOex.StatusStr;
                // As in DoWork, a failure sets e.Cancel and reports StatusStr as an error line;
                // finally closes the channel if it was created.
                e.Cancel = true;
                bgw.ReportProgress(nPercentCompleted, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(strMsg)));
            }
            finally
            {
                if (DLPCmds != null)
                    DLPCmds.CloseCommChannel();
            }

        }
    }
}
