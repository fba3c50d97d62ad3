/*
 * Programs an access card with a card writer while the card sits inside one of several card
 * printers, then ejects it or prints a line of text on it. The file also holds handlers for
 * reading and writing raw WG and "other format" card data. RexidProgramAndPrint picks the printer
 * family by a substring of its name and moves the card to the write position. It then retries
 * WriteLayoutData up to 20 times and either prints text built by GetPrintString, ejects the card,
 * or moves it aside after a failed write. Returns are 0 for success, uint.MaxValue for failures
 * explained in Printer.RetMsg, and other nonzero codes that come from printer SDK calls or are
 * fixed in this code. The four button handlers share the mthread field, so only one background
 * read or write runs at a time.
 */
using RalreNo;
using System;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Linq;
using System.Freevision;
using System.Drawing.Printing;
using System.Drawing;
using System.Freevision.Rexid;
using Printer = RalreNo.D10ND_Encoder.Printer;

namespace SyvaNor
{
    public partial class Form1_lf : Form
    {
        //programs the card with the writer and then prints it with the printer
        public uint RexidProgramAndPrint(RexIDReader r,string printername,UserDefinedFormat muserformat,string type, string log, bool lockflag, Dictionary<string, ulong> CARDS, DataRow datarow)
        {
            // mreturn holds the uint codes from the Suprint and Seaory calls. returnv holds the
            // int codes from the Evolis helper, which are cast to uint when returned.
            uint mreturn;
            int returnv = 0;
            bool ret = false;//program result
            // Counts down in the write loop, which stops at the first successful write, so at most
            // 20 writes are tried.
            int trys = 20;//the times of program
            byte WritePw = 0, passlength = 0;//write password flag and the length of the write password
            // Four zero bytes by default. They are replaced by the parsed password only when the
            // write-password checkbox is ticked, and WritePw tells the writers whether to use it.
            byte[] passhex = new byte[4];//the write password

            // The writers take the lock flag as a byte, 1 for true and 0 for false.
            // WriteLayoutData turns it back into a bool for the AWID and INDALA writers.
            byte mlockflag = lockflag ? (byte)1 : (byte)0;
            // The card values are encoded once, before any card is moved, so every retry writes
            // the same bytes.
            var toWriteData = muserformat.FormatToUserDefinedFormat(CARDS);
            //program password 
            if (GetCheckBoxState(checkBox_programprintwriterexids))
            {
                WritePw = 1;
                // WritePassw is parsed as a hex string. A null result or one shorter than 4 bytes
                // stops the job before the card is moved; longer results pass this check.
                passhex = System.Freevision.Utils.strToHexByte(mMainform.WritePassw);
                //judge the format and length of the write password
                if (passhex == null || passhex.Length < 4)
                {
                    MessageBoxShow(this, RalreNo.Properties.Resources.invalidpassword);
                    return uint.MaxValue;
                }
            }
            // The printer family is chosen by substring, tested in this order, so a name
            // containing more than one of these strings takes the first matching branch. The print
            // stage and the failure stage below repeat the same order.
            if (printername.Contains("Suprint"))
            {
                // A nonzero code from the feed is returned as is, before any write is tried.
                mreturn = Printer.FeedCardToICPosition();
                if (mreturn != 0)
                    return mreturn;
            }
            else if (printername.Contains("Seaory S2")||printername.Contains("Kalicnp KD80"))
            {
                CalroVik.PrinterApi.SOY_PR_SetLogLevel(1);
                mreturn = CalroVik.PrinterApi.SOY_PR_ExecCommandW(printername, 3u);//move card to write position
                // On failure RetMsg is cleared and the SDK code is returned, so the only
                // description is the logged line.
                if (mreturn != 0)
                {
                    Printer.RetMsg.Clear();
                    logger.Error("error fuction:SOY_PR_ExecCommandW-PrinterApi.CMD_MOVE_CARD_TO_CONTACTLESS value:0X" + mreturn.ToString("X"));
                    return mreturn;
                }
            }
            else if (printername.Contains("Evolis Primacy"))
            {
                string majorstatus = null, minorstatus = null;//evolis printer status
                // The Evolis printer must report a major status of exactly "READY" before the card
                // is moved. A nonzero return from the helper is passed through as uint.
                returnv = RalreNo.EvolisPrinter.EvolisHelper.CheckPrinterStatus(printername, ref majorstatus, ref minorstatus);
                if (returnv != 0)
                {
                    logger.Error("error fuction:CheckPrinterStatus value:0X" + returnv.ToString("X"));
                    return (uint)returnv;
                }
                else if (majorstatus != "READY")
                {
                    Printer.RetMsg.Clear();
                    // An OFF status adds a hint about the printer selection ahead of the common
                    // status line.
                    if (majorstatus == "OFF")
                        Printer.RetMsg.Append("please confirm whether the printer you are currently using matches the printer you selected in printer setting.\n\r");
                    Printer.RetMsg.Append("Printer Status Error!Printer major status:" + majorstatus + " Printer minor status:" + minorstatus);
                    return uint.MaxValue;
                }
                else
                {//move card to write position
                    // Before writing, the card goes to the contactless destination of the Evolis
                    // SDK enum.
                    returnv = RalreNo.EvolisPrinter.EvolisHelper.MoveCardToPosition(printername, EvolisAPI.EVOSDK1Enums.EPSDK_CardDestination.EPSDK_CD_ContactLessPos);
                    if (returnv != 0)
                    {
                        logger.Error("error fuction:MoveCardToPosition-EPSDK_CardDestination.EPSDK_CD_ContactLessPos value:0X" + returnv.ToString("X"));
                        return (uint)returnv;
                    }
                }
            }
            else
            {
                // Any other printer name fails here, before any card is moved.
                Printer.RetMsg.Clear();
                Printer.RetMsg.Append("No Supported Printer,please to select a right name of the printer!");
                return uint.MaxValue;
            }
            // Each attempt calls WriteLayoutData with identical arguments. With an unknown
            // CardType every attempt returns false, so all 20 attempts run and the job takes the
            // write-failure path.
            while (trys > 0)
            {
                ret = WriteLayoutData(muserformat, toWriteData, passlength, WritePw, passhex, mlockflag, type, log);
                trys--;
                if (ret)
                    break;
            }
            // A write that succeeds on any of the 20 attempts, the last one too, goes on to printing.
            if (ret)
            {
                //configure the read-only
                if (GetCheckBoxState(checkBox_readonlyprogramprint))
                {
                    // Read-only mode is set through mMainform.reader after a successful write. If
                    // it fails, the method returns uint.MaxValue without moving the card, unlike
                    // the write-failure path, which ejects or rejects it.
                    if (D10ND_CMD.CET5577ToReadOnly(mMainform.reader))
                    {
                    }
                    else
                    {
                        mMainform.DisplayOut("An error occurred while configuring read-only mode!", Color.Red);
                        return uint.MaxValue;
                    }
                }
                if (printername.Contains("Suprint"))
                {
                    // The onlyprogram setting skips printing for every printer family, and the
                    // card is only moved out.
                    if (RalreNo.Properties.Settings.Default.onlyprogram)
                    {//only program and eject the card
                        Printer.RetMsg.Clear();
                        // RetMsg is cleared before the push and again on success, so after a
                        // failed push it holds only what the push left there.
                        mreturn = Printer.PUSHCardToXPosition(0);
                        if (mreturn != 0)
                            logger.Error("error fuction:PUSHCardToXPosition_Printer.SUP300_EJECT_TO_FRONTSTACKER value:0X" + mreturn.ToString("X"));
                        else
                            Printer.RetMsg.Clear();
                        return mreturn;
                    }
                    else
                    {
                        //文本打印
                        int x = Printer.MMtodot_X((float)RalreNo.Properties.Settings.Default.A);
                        int y = Printer.MMtodot_Y((float)RalreNo.Properties.Settings.Default.B);
                        var font = RalreNo.Properties.Settings.Default.printfont;
                        Printer.SUP300_LOGFONT lf = new Printer.SUP300_LOGFONT();
                        // The LOGFONT fields are copied from the saved font: the size goes through
                        // pttopx, each style flag becomes 1 or 0, the weight comes from the
                        // FontStyle, and GdiVerticalFont drives nRotate.
                        lf.nFontSize = Printer.pttopx(font.Size);
                        lf.nItalic = (font.Italic == true) ? 1 : 0;
                        lf.nRotate = (font.GdiVerticalFont == true) ? 1 : 0;
                        lf.nUnderline = (font.Underline == true) ? 1 : 0;
                        lf.nStrikeOut = (font.Strikeout == true) ? 1 : 0;
                        lf.nWeight = Printer.FontstyleToWeight(font.Style);
                        lf.szFaceName = font.Name;
                        string logstr2 = GetPrintString(muserformat, CARDS, datarow);
                        // An empty print string is never sent to the printer. RetMsg gets a
                        // message and uint.MaxValue is returned, and no card move happens in this
                        // branch.
                        if (logstr2 != "")
                            mreturn = Printer.ZendeVex_Krprint(x, y, logstr2, lf);
                        else
                        {
                            Printer.RetMsg.Append("The print content is empty!");
                            mreturn = uint.MaxValue;
                        }
                        return mreturn;
                    }
                }
                else if (printername.Contains("Seaory S2") || printername.Contains("Kalicnp KD80"))
                {
                    if (RalreNo.Properties.Settings.Default.onlyprogram)
                    {//only program and move the card to the hopper
                        mreturn = CalroVik.PrinterApi.SOY_PR_ExecCommandW(printername, 1u);
                        if (mreturn != 0)
                            logger.Error("error fuction:SOY_PR_ExecCommandW-PrinterApi.CMD_MOVE_CARD_TO_HOPPER value:0X" + mreturn.ToString("X"));
                        else
                            Printer.RetMsg.Clear();
                        return mreturn;
                    }
                    else
                    {
                        //文本打印
                        System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
                        pd.PrinterSettings.PrinterName = RalreNo.Properties.Settings.Default.printer;
                        pd.DefaultPageSettings.Margins.Left = 0;
                        pd.DefaultPageSettings.Margins.Top = 0;
                        pd.DefaultPageSettings.Margins.Right = 0;
                        pd.DefaultPageSettings.Margins.Bottom = 0;
                        pd.DocumentName = printername + ":RexID Print Job";
                        CalroVik.SEAORY_DOC_PROP pro = new CalroVik.SEAORY_DOC_PROP();
                        // The SDK document properties are filled from UI controls and merged into
                        // the device mode further down.
                        FillDocPropertyFromUI(ref pro);
                        UInt32 mstatus = 0;
                        // Command 10 is the prepare move named in the error log. It must succeed
                        // before the print string is built.
                        mreturn = CalroVik.PrinterApi.SOY_PR_ExecCommandW(printername, 10u);
                        if (mreturn != 0)
                        {
                            logger.Error("error fuction:SOY_PR_ExecCommandW-PrinterApi.CMD_MOVE_CARD_TO_PREPARE value:0X" + mreturn.ToString("X"));
                            return mreturn;
                        }
                        // The text is stored in the form field printingstr rather than in a local,
                        // and the stop message at the end of this branch repeats it.
                        printingstr = GetPrintString(muserformat, CARDS, datarow);
                        if (printingstr == "")
                        {
                            Printer.RetMsg.Append("The print content is empty!");
                            mreturn = uint.MaxValue;
                            return mreturn;
                        }
                        string printername2 = RalreNo.Properties.Settings.Default.printer;
                        // GetHdevmode returns a new global handle holding a copy of the device
                        // mode. The handle is locked so the SDK can edit the copy, SetHdevmode
                        // copies it back into the settings, and GlobalFree then releases it, so
                        // these calls must stay in this order.
                        IntPtr hDevMode = pd.PrinterSettings.GetHdevmode();
                        IntPtr ptrdev = GlobalLock(hDevMode);
                        // The DC on the spooler name exists only for the SDK properties call. It
                        // is deleted on the error return and after printing, whether Print
                        // succeeds or throws.
                        IntPtr DC = Win32Api.CreateDCW("WINSPOOL", printername2, null, IntPtr.Zero);//创建打印机的DC句柄
                        mstatus = CalroVik.PrinterApi.SOY_PR_ModifyDocumentPropertiesW(printername2, DC, ref pro, ptrdev);
                        pd.PrinterSettings.SetHdevmode(hDevMode);
                        GlobalFree(hDevMode);
                        if (mstatus != 0)//修改文档参数
                        {
                            Win32Api.DeleteDC(DC);
                            logger.Error("error fuction:SOY_PR_ModifyDocumentPropertiesW value:0X" + mstatus.ToString("X"));
                            return mstatus;
                        }
                        else
                        {
                            // The handler is attached just before Print, which raises the
                            // PrintPage events on this thread while spooling.
                            pd.PrintPage += new PrintPageEventHandler(pd_PrintPage_GeneralPrint);
                            try
                            {
                                pd.Print();
                                Win32Api.DeleteDC(DC);
                            }
                            catch(Exception e)
                            {
                                Win32Api.DeleteDC(DC);
                                // The exception message and stack trace go into RetMsg, and
                                // uint.MaxValue is returned.
                                Printer.RetMsg.Append("Exception Occured While Printing" + e.Message + e.StackTrace);
                                return uint.MaxValue;
                            }
                            // After spooling, CheckPrinter must confirm that the spooler printer
                            // is reachable; if it is offline, uint.MaxValue is returned.
                            if (!CheckPrinter(printername2))
                            {
                                Printer.RetMsg.Append("Printer offline!");
                                return uint.MaxValue;
                            }
                            else
                            {
                                //打印状态检查
                                var pstatus = GetPrinterPrinterStatus(printername2);
                                //打印任务完成后 打印机停留在预热状态 此时在打印机上手动取出卡片 确保打印机进入就绪状态后 结束任务返回
                                if (pstatus == (PrinterStatus.空闲))
                                    return 0;
                                // printcheckexit is a form field. It is set false before polling
                                // and true on the idle, offline and SDK-query paths inside the
                                // loop.
                                printcheckexit = false;
                                // The spooler status is read again on each pass, with no wait
                                // between reads, until one of the return paths is taken.
                                while (pstatus != (PrinterStatus.空闲))
                                {
                                    pstatus = GetPrinterPrinterStatus(printername2);
                                    if (!CheckPrinter(printername2))
                                    {
                                        printcheckexit = true;
                                        Printer.RetMsg.Append("Printer offline!");
                                        return uint.MaxValue;
                                    }
                                    // Idle ends the job with success. While the printer is printing
                                    // or warming up the loop keeps polling. Any other status hands
                                    // off to the SDK status query below.
                                    if ((pstatus == (PrinterStatus.打印))|| (pstatus == (PrinterStatus.预热)) || (pstatus == (PrinterStatus.空闲)))
                                    {
                                        if (pstatus == (PrinterStatus.空闲))
                                        {
                                            printcheckexit = true;
                                            return 0;
                                        }
                                    }
                                    else
                                    {
                                        printcheckexit = true;
                                        uint status = 0;
                                        // This SDK status query uses printername, while the
                                        // spooler checks use printername2. Any nonzero return or
                                        // status ends with uint.MaxValue; otherwise polling
                                        // continues.
                                        mreturn = CalroVik.PrinterApi.SOY_PR_GetPrinterStatusW(printername, ref status);
                                        if (mreturn != 0 || status != 0)
                                        {
                                            Printer.RetMsg.Append("Printer status error!");
                                            return uint.MaxValue;
                                        }
                                        continue;
                                    }
                                    if (printcheckexit && ((pstatus == (PrinterStatus.打印))|| (pstatus == (PrinterStatus.预热))))
                                    {
                                        // 0xFFFFFFFF - 1 is uint.MaxValue - 1, that is 4294967294,
                                        // a return value separate from uint.MaxValue.
                                        return 0xFFFFFFFF - 1;
                                    }
                                    if (printcheckexit)
                                        break;
                                }
                                pd.PrintPage -= new PrintPageEventHandler(pd_PrintPage_GeneralPrint);
                                Printer.RetMsg.Clear();
                                Printer.RetMsg.Append("The user stopped the print process!Printing content:" + printingstr);
                                return uint.MaxValue;
                            }
                        }
                    }
                }
                else if (printername.Contains("Evolis Primacy"))
                {
                    if (RalreNo.Properties.Settings.Default.onlyprogram)
                    {//only program and eject the card
                        // In onlyprogram mode the Evolis card goes to the EjectCard destination,
                        // and the helper's int code is returned as uint.
                        returnv = RalreNo.EvolisPrinter.EvolisHelper.MoveCardToPosition(printername, EvolisAPI.EVOSDK1Enums.EPSDK_CardDestination.EPSDK_CD_EjectCard);
                        if (returnv != 0)
                            logger.Error("error fuction:MoveCardToPosition-EPSDK_CardDestination.EPSDK_CD_EjectCard value:0X" + returnv.ToString("X"));
                        else
                            Printer.RetMsg.Clear();
                        return (uint)returnv;
                    }
                    else
                    {//文本打印
                        System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
                        pd.PrinterSettings.PrinterName = RalreNo.Properties.Settings.Default.printer;
                        pd.DefaultPageSettings.Margins.Left = 0;
                        pd.DefaultPageSettings.Margins.Top = 0;
                        pd.DefaultPageSettings.Margins.Right = 0;
                        pd.DefaultPageSettings.Margins.Bottom = 0;
                        pd.DocumentName = "Evolis Primacy:RexID Print Job";
                        pd.DefaultPageSettings.Landscape = true;//打印及进卡方向为长边进卡
                        // The card moves from the contactless position to the print position
                        // before the print string is built, so an empty string fails with the card
                        // already at the print position.
                        returnv = RalreNo.EvolisPrinter.EvolisHelper.MoveCardToPosition(printername, EvolisAPI.EVOSDK1Enums.EPSDK_CardDestination.EPSDK_CD_PrintPos);
                        if (returnv != 0)
                        {
                            logger.Error("error fuction:MoveCardToPosition-EPSDK_EPSDK_CardDestination.EPSDK_CD_PrintPos value:0X" + returnv.ToString("X"));
                            return (uint)returnv;
                        }
                        printingstr = GetPrintString(muserformat, CARDS, datarow);
                        if (printingstr == "")
                        {
                            Printer.RetMsg.Append("The print content is empty!");
                            mreturn = uint.MaxValue;
                            return mreturn;
                        }
                        string printername2 = RalreNo.Properties.Settings.Default.printer;
                        // Unlike the Seaory branch, no SDK document properties or DC are used
                        // here; the PrintDocument settings alone drive the job.
                        pd.PrintPage += new PrintPageEventHandler(pd_PrintPage_GeneralPrint);
                        try
                        {
                            pd.Print();
                        }
                        catch (Exception e)
                        {
                            Printer.RetMsg.Append("Exception Occured While Printing" + e.Message + e.StackTrace);
                            return uint.MaxValue;
                        }
                        string str1=null,str2=null;
                        // The Evolis status is read once, right after spooling. The polling loop
                        // below tests these same returnv, str1 and str2 values on every pass.
                        returnv = RalreNo.EvolisPrinter.EvolisHelper.CheckPrinterStatus(printername, ref str1,ref str2);
                        if (!CheckPrinter(printername2))
                        {
                            Printer.RetMsg.Append("Printer offline!");
                            return uint.MaxValue;
                        }
                        else
                        {
                            //打印状态检查
                            var pstatus = GetPrinterPrinterStatus(printername2);
                            //打印任务完成后 打印机停留在预热状态 此时在打印机上手动取出卡片 确保打印机进入就绪状态后 结束任务返回
                            if (pstatus == (PrinterStatus.空闲))
                                return 0;
                            printcheckexit = false;
                            while (pstatus != (PrinterStatus.空闲))
                            {
                                pstatus = GetPrinterPrinterStatus(printername2);
                                if (!CheckPrinter(printername2))
                                {
                                    printcheckexit = true;
                                    Printer.RetMsg.Append("Printer offline!");
                                    return uint.MaxValue;
                                }
                                if ((pstatus == (PrinterStatus.打印)) || (pstatus == (PrinterStatus.预热)) || (pstatus == (PrinterStatus.空闲)))
                                {
                                    if (pstatus == (PrinterStatus.空闲))
                                    {
                                        printcheckexit = true;
                                        return 0;
                                    }
                                    // While the spooler reports printing or warm-up, a nonzero
                                    // code from that status read is returned. A major status of
                                    // WARNING or ERROR becomes uint.MaxValue, with both status
                                    // strings in RetMsg.
                                    if (returnv != 0)
                                    {
                                        return (uint)returnv;
                                    }
                                    if (str1 == "WARNING" || str1 == "ERROR")
                                    {
                                        Printer.RetMsg.Clear();
                                        Printer.RetMsg.Append("Printer Status Error!Printer major status:" + str1 + " Printer minor status:" + str2);
                                        return uint.MaxValue;
                                    }
                                }
                                else
                                {
                                    // Unlike the Seaory loop, any spooler status other than
                                    // printing, warm-up or idle ends the job at once with
                                    // uint.MaxValue.
                                    printcheckexit = true;
                                    Printer.RetMsg.Append("Printer status error!");
                                    return uint.MaxValue;
                                }
                                if (printcheckexit && ((pstatus == (PrinterStatus.打印)) || (pstatus == (PrinterStatus.预热))))
                                {
                                    return 0xFFFFFFFF - 1;
                                }
                                if (printcheckexit)
                                    break;
                            }
                            pd.PrintPage -= new PrintPageEventHandler(pd_PrintPage_GeneralPrint);
                            Printer.RetMsg.Clear();
                            Printer.RetMsg.Append("The user stopped the print process!Printing content:" + printingstr);
                            return uint.MaxValue;
                        }
                    }
                }
                else
                {
                    Printer.RetMsg.Clear();
                    Printer.RetMsg.Append("No Supported Printer,please to select a right name of the printer!");
                    return uint.MaxValue;
                }
            }
            else
            {
                // Every write attempt failed. Each printer family moves the card aside and returns
                // 401408u with "RexID Program Error!", whatever the move returned. RetMsg is
                // cleared only when the move succeeds, so text left by a failed move stays ahead
                // of the appended message.
                if (printername.Contains("Suprint"))
                {
                    //program failed,push card to back position
                    Printer.RetMsg.Clear();
                    mreturn = Printer.PUSHCardToBACKPosition();
                    if (mreturn == 0)
                        Printer.RetMsg.Clear();
                    Printer.RetMsg.Append("RexID Program Error!");
                    return 401408u;
                }
                else if (printername.Contains("Seaory S2") || printername.Contains("Kalicnp KD80"))
                {
                    // Command 6 is the Seaory move used after a failed write. Its code only
                    // decides whether RetMsg is cleared.
                    mreturn = CalroVik.PrinterApi.SOY_PR_ExecCommandW(printername, 6u);
                    if (mreturn == 0)
                        Printer.RetMsg.Clear();
                    Printer.RetMsg.Append("RexID Program Error!");
                    return 401408u;
                }
                else if (printername.Contains("Evolis Primacy"))
                {
                    // An Evolis card that could not be written goes to the RejectCard destination.
                    returnv = RalreNo.EvolisPrinter.EvolisHelper.MoveCardToPosition(printername, EvolisAPI.EVOSDK1Enums.EPSDK_CardDestination.EPSDK_CD_RejectCard);
                    if (returnv == 0)
                        Printer.RetMsg.Clear();
                    Printer.RetMsg.Append("RexID Program Error!");
                    return 401408u;
                }
                else
                    return uint.MaxValue;
            }
        }
        //按卡类型写入格式数据 / writes a layout's data with the writer of its card type
        private bool WriteLayoutData(UserDefinedFormat muserformat, byte[] toWriteData, byte passlength, byte WritePw, byte[] passhex, byte mlockflag, string type, string log)
        {
            // Returns the chosen writer's result. CardType is matched exactly and
            // case-sensitively, and an unknown type returns false without calling any writer.
            bool ret;
            switch (muserformat.CardType)
            {
                case "HID":
                    // HID data of exactly 6 bytes goes to the standard raw writer; any other
                    // length goes to the long writer.
                    if (toWriteData.Length == 6)
                        ret = WGIDWriteRawData(passlength, WritePw, passhex, mlockflag, toWriteData, type, log, muserformat.layoutidandtile.id);//programming
                    else
                        ret = WriteLongWGIDRawData(passlength, WritePw, passhex, mlockflag, toWriteData, type, log, muserformat.layoutidandtile.id);//programming
                    break;
                case "AWID":
                    // AWID data needs at least one byte. The first byte is passed on its own and
                    // the rest is copied as the code; for example, 4 bytes give toWriteData[0]
                    // plus a 3-byte awidcode. An empty array gives a length of -1, and new
                    // byte[-1] throws OverflowException.
                    var awidcode = new byte[toWriteData.Length - 1];
                    Array.Copy(toWriteData, 1, awidcode, 0, awidcode.Length);
                    ret = AWIDWriteID(passlength, WritePw == 0 ? false : true, passhex, mlockflag == 0 ? false : true, toWriteData[0], awidcode, type, log, muserformat.layoutidandtile.id);
                    break;
                case "INDALA":
                    // The INDALA writer takes no passlength and gets both flags as bools, where
                    // any nonzero byte is true.
                    ret = WriteINDAPSKID(WritePw == 0 ? false : true, passhex, mlockflag == 0 ? false : true, toWriteData, type, log, muserformat.layoutidandtile.id);
                    break;
                case "IOPROX":
                    ret = WriteIOProxID(passlength, WritePw, passhex, mlockflag, toWriteData, type, log, muserformat.layoutidandtile.id);
                    break;
                case "CASIRUSCO":
                    ret = WriteCasiRusicID(passlength, WritePw, passhex, mlockflag, toWriteData, type, log, muserformat.layoutidandtile.id);
                    break;
                case "EMID":
                    // The EMID writer is the only one called without the layout id.
                    ret = WriteEMID(passlength, WritePw, passhex, mlockflag, toWriteData, type, log);
                    break;
                default:
                    ret = false;
                    break;
            }
            return ret;
        }
        //将单个格式转换为合成字符
        public string GetPrintString(UserDefinedFormat muserf, Dictionary<string, ulong> CARDS, DataRow datarow)
        {
            // logstr collects the output. logstr3 holds the @DDDY text: the three-digit day of the
            // year, the last digit of the year, then a space. For example, day 45 of a year ending
            // in 4 gives "0454 ".
            string logstr = "";
            string logstr3 = "";
            DateTime dt = System.DateTime.Now;
            string printformat = RalreNo.Properties.Settings.Default.print_format;
            // logstr3 is filled whenever the format contains @DDDY anywhere, but only the
            // bracketed path below uses it.
            if (printformat.Contains("@DDDY"))
                logstr3 = dt.DayOfYear.ToString("D3") + (dt.Year % 10).ToString() + " ";
            // Tokens are recognised only inside brackets. Splitting on '[' and ']' gives
            // alternating literal and token pieces, each handled in order; for example,
            // "[@CN:5]-[@FC]" gives "", "@CN:5", "-", "@FC" and "". A format without "[@" is
            // returned unchanged, with no tokens replaced.
            if (printformat.Contains("[@"))
            {
                char[] sep1 = { '[', ']' };
                var printformatarr = printformat.Split(sep1);
                for (int i = 0; i < printformatarr.Length; i++)
                {
                    // The checks run in this order on each piece, so a piece containing both @DDDY
                    // and @FC yields only the date text.
                    if (printformatarr[i].Contains("@DDDY"))
                    {
                        logstr += logstr3;
                    }
                    else if (printformatarr[i].Contains("@FC"))
                    {
                        // The facility code is added only when CARDS has that key; otherwise the
                        // piece adds nothing.
                        if (CARDS.ContainsKey("Facility Code"))
                        {
                            if (printformatarr[i].Contains(":"))
                            {
                                char[] sep = { ':' };
                                string[] strarr = printformatarr[i].Split(sep);
                                // After a colon, "R" pads the value to the digit count of the
                                // largest value the field can hold. Any other text is used as the
                                // width of a "D" format, so "@FC:6" prints 42 as "000042", and a
                                // non-numeric width makes ToString throw FormatException.
                                if (strarr[1] == "R")
                                {
                                    // For example, a non-HEX layout with a Count of 8 in showitems
                                    // gives maxv 255, which has three digits, so 7 prints as
                                    // "007". EMID hex uses 2^40-1, which has 13 digits, and other
                                    // hex layouts use 99999999, which has 8.
                                    ulong maxv = 0;
                                    if ((muserf.CardType == "EMID") && (muserf.HEX == true))
                                        maxv = (ulong)(System.Math.Pow(2, 40) - 1);
                                    else if (muserf.HEX == true)
                                        maxv = 99999999;
                                    else
                                        maxv = (ulong)(System.Math.Pow(2, muserf.showitems["Facility Code"].Count) - 1);
                                    logstr += CARDS["Facility Code"].ToString("D" + maxv.ToString().Length);
                                }
                                else
                                {
                                    logstr += CARDS["Facility Code"].ToString("D" + strarr[1]);
                                }

                            }
                            else
                                logstr += CARDS["Facility Code"].ToString("D");
                        }
                    }
                    else if (printformatarr[i].Contains("@CN"))
                    {
                        // There is no ContainsKey guard for Card Number, so CARDS must contain it;
                        // otherwise the indexer throws KeyNotFoundException.
                        if (printformatarr[i].Contains(":"))
                        {
                            char[] sep = { ':' };
                            string[] strarr = printformatarr[i].Split(sep);
                            if (strarr[1] == "R")
                            {
                                ulong maxv = 0;
                                if ((muserf.CardType == "EMID") && (muserf.HEX == true))
                                    maxv = (ulong)(System.Math.Pow(2, 40) - 1);
                                else if (muserf.HEX == true)
                                    maxv = 99999999;
                                else
                                    maxv = (ulong)(System.Math.Pow(2, muserf.showitems["Card Number"].Count) - 1);
                                // With "R", hex output uses fixed widths: X10 for EMID, since 10
                                // hex digits cover 40 bits, and X8 for other hex layouts. maxv
                                // only sets the width of the decimal case. The non-EMID hex test
                                // reads the form's muserdefineprint rather than the muserf
                                // argument.
                                if ((muserf.CardType == "EMID") && (muserf.HEX == true))
                                    logstr += CARDS["Card Number"].ToString("X10");
                                else if ((muserdefineprint.HEX == true) && (muserdefineprint.CardType != "EMID"))
                                    logstr += CARDS["Card Number"].ToString("X8");
                                else
                                    logstr += CARDS["Card Number"].ToString("D" + maxv.ToString().Length);
                            }
                            else
                            {
                                // With a numeric width, the same choice between hex and decimal
                                // applies; for example, "@CN:6" on a hex layout prints 42 as
                                // "00002A".
                                if ((muserf.CardType == "EMID") && (muserf.HEX == true))
                                    logstr += CARDS["Card Number"].ToString("X" + strarr[1]);
                                else if ((muserdefineprint.HEX == true) && (muserdefineprint.CardType != "EMID"))
                                    logstr += CARDS["Card Number"].ToString("X" + strarr[1]);
                                else
                                    logstr += CARDS["Card Number"].ToString("D" + strarr[1]);
                            }
                        }
                        else
                        {
                            // Without a colon, EMID hex still pads to 10 hex digits, and the other
                            // layouts print with no padding.
                            if ((muserf.CardType == "EMID") && (muserf.HEX == true))
                                logstr += CARDS["Card Number"].ToString("X10");
                            else if ((muserdefineprint.HEX == true) && (muserdefineprint.CardType != "EMID"))
                                logstr += CARDS["Card Number"].ToString("X");
                            else
                                logstr += CARDS["Card Number"].ToString("D");
                        }
                    }
                    else if (printformatarr[i].Contains("@"))
                    {
                        // Any other piece containing '@' names a column, taken from the text after
                        // its first '@', so "@Name" and "x@Name" both read column "Name". A
                        // missing column adds nothing, and a DBNull value adds an empty string.
                        var key = printformatarr[i].Substring(printformatarr[i].IndexOf("@") + 1);
                        if (datarow.Table.Columns.Contains(key))
                        {
                            logstr += datarow[key]?.ToString();
                        }
                    }
                    else
                        logstr += printformatarr[i];
                }
            }
            else logstr = printformat;
            return logstr;
        }

        //otherformat layoutid
        private bool Get_otherformat_layoutid(out int id)
        {
            // id stays 0 and false is returned when the web call fails, the list is null, or no
            // layout is titled exactly "Other Format". The first match wins.
            id = 0;
            var dir = new DirectoryInfo(RalreNo.Properties.Settings.Default.layoutdir);
            Newtonsoft.Json.Linq.JObject result;
            // The layout list is requested with the main form's token and the saved company id,
            // and the "result" member of the JSON is deserialized into LayoutList entries.
            bool bol = RalreNo.webhelper.WebHelper.GetLayoutList(mMainform.token, RalreNo.Properties.Settings.Default.company_id, out result);
            if (bol)
            {
                LayoutList[] formatnamelist = Newtonsoft.Json.JsonConvert.DeserializeObject<LayoutList[]>(result["result"].ToString());
                if (null != formatnamelist)
                    for (int p = 0; p < formatnamelist.Length; p++)
                    {
                        if (formatnamelist[p].title == "Other Format")
                        {
                            id = formatnamelist[p].id;
                            return true;
                        }
                    }
            }
            return false;
        }
        /// <summary>
        /// Disables the clicked button. Readotherformathid starts on a new thread only if
        /// CheckPortOpen returns true and no earlier worker is still alive. The handler then sleeps
        /// 500 ms on the UI thread before enabling the button again.
        /// </summary>
        private void buttonreadother_Click(object sender, EventArgs e)
        {
            ((Button)sender).Enabled = false;
            // mthread is shared by all four buttons, so while any worker runs, a click only
            // disables the button, waits and enables it again.
            if (mthread == null || !mthread.IsAlive)
            {
                if (mMainform.CheckPortOpen(RalreNo.Properties.Resources.notlinkreader))
                {
                    mthread = new Thread(new ThreadStart(Readotherformathid));
                    mthread.Start();
                }
            }
            Thread.Sleep(500);
            ((Button)sender).Enabled = true;
        }
        /// <summary>
        /// Same pattern as the read-other button, starting Writehidother.
        /// </summary>
        private void buttonwriteother_Click(object sender, EventArgs e)
        {

            ((Button)sender).Enabled = false;
            if (mthread == null || !mthread.IsAlive)
            {
                if (mMainform.CheckPortOpen(RalreNo.Properties.Resources.notlinkreader))
                {
                    mthread = new Thread(new ThreadStart(Writehidother));
                    mthread.Start();
                }
            }
            Thread.Sleep(500);
            ((Button)sender).Enabled = true;
        }
        /// <summary>
        /// Same pattern, starting Readwgdata.
        /// </summary>
        private void buttonreadrawdata_Click(object sender, EventArgs e)
        {

            ((Button)sender).Enabled = false;
            if (mthread == null || !mthread.IsAlive)
            {
                if (mMainform.CheckPortOpen(RalreNo.Properties.Resources.notlinkreader))
                {
                    mthread = new Thread(new ThreadStart(Readwgdata));
                    mthread.Start();
                }
            }
            Thread.Sleep(500);
            ((Button)sender).Enabled = true;
        }
        /// <summary>
        /// Same pattern, starting Writewgdata.
        /// </summary>
        private void buttonwriterawdata_Click(object sender, EventArgs e)
        {
            ((Button)sender).Enabled = false;
            if (mthread == null || !mthread.IsAlive)
            {
                if (mMainform.CheckPortOpen(RalreNo.Properties.Resources.notlinkreader))
                {
                    mthread = new Thread(new ThreadStart(Writewgdata));
                    mthread.Start();
                }
            }
            Thread.Sleep(500);
            ((Button)sender).Enabled = true;
        }
        public void Readotherformathid()
        {
            // These values are filled through ref by OtherFormatDecode.
            byte formatlength = 0, paritytype = 0;
            ushort facilitycode = 0;
            uint cardnumber = 0;
            // Both fields are cleared first, so a failed read leaves them empty instead of showing
            // the previous card.
            SetTextBoxString(textBoxotherfc, "");
            SetTextBoxString(textBoxcardnumberother, "");
            // The raw data must be exactly 6 bytes. Null or any other length reports a read
            // failure with a hint to adjust the card's position.
            var temp = D10ND_CMD.ReadWGIDRawData(mMainform.reader);
            if (temp == null || temp.Length != 6)
            {
                mMainform.DisplayOut(RalreNo.Properties.Resources.failreadwgid + RalreNo.Properties.Resources.Adjustposition, Color.Red);
                return;
            }
            if (HIDCode.OtherFormatDecode(ref formatlength, ref paritytype, ref facilitycode, ref cardnumber, temp))
            {
                SetTextBoxString(textBoxotherfc, facilitycode.ToString());
                SetTextBoxString(textBoxcardnumberother, cardnumber.ToString());
                // The combo index is the format length minus 24, so a 26-bit format selects index
                // 2.
                SetComBoxSelectedIndex(comboBoxwgprotocol, formatlength - 24);
                D10ND_CMD.Beep(mMainform.reader, 80);
                // Bit 0x40 of paritytype is a flag. When it is set, no parity entry is selected
                // and the message offers type 4 or the value with that bit cleared; for example,
                // 0x42 shows "4 or 2".
                if ((paritytype & 0x40) == 0x40)
                {
                    SetComBoxSelectedIndex(comboBoxParitytype, -1);
                    mMainform.DisplayOut(RalreNo.Properties.Resources.readwgidsuc + RalreNo.Properties.Resources.theparitytypeofcardbe + " 4 " + RalreNo.Properties.Resources.or + " " + ((byte)(paritytype & (byte)0xBF)).ToString(), Color.Blue);
                }
                else
                {
                    SetComBoxSelectedIndex(comboBoxParitytype, paritytype);
                    mMainform.DisplayOut(RalreNo.Properties.Resources.readwgidsuc, Color.Blue);
                }
            }
            else
                mMainform.DisplayOut(RalreNo.Properties.Resources.failreadwgid + RalreNo.Properties.Resources.unknownformat, Color.Red);
        }
    }
}
