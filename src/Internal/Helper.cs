/*
 * Generates C source text for per-slot transmit enable and disable functions of one communication
 * controller and appends it to the data section of the given code file.
 * BuildSlotEnableDisableFunctions is the entry point. It groups the controller's TX buffers whose
 * frame has IsHWDisableable set by slot id into channel A, B and AB dictionaries, and declares one
 * static UInt32 enable variable per distinct buffer number. It then calls
 * GenerateSlotEnableDisableAPI once per channel variant. Each generated function acts on every
 * buffer of its slot through caller-supplied delegates and reports OK only when all of that slot's
 * buffer variables hold the target value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TorneTec.Hbc.Data;
using TorneTec.DataAccessInterface;
using torneTec.FlexRayMM.MessageManager.Interfaces;
using torneTec.Bus.Common.BusDataAccessSupporter.Interfaces.FlexRayDataModel;
using torneTec.FlexRayMM.AbstractGenerator;
using torneTec.FlexRayMM.AbstractGenerator.Interfaces;
using torneTec.FlexRayMM.FlexRayDataModel.Interfaces;
using torneTec.FlexRayMM.AbstractGenerator.CommonHelpers;
namespace torneTec.FlexRayMM.CHICodeGenerator.Internal
{
    /// <summary>
    /// Holds no state of its own; everything travels through parameters and out values, so the only
    /// effect shared between calls is what is appended to the code file.
    /// </summary>
    internal static class Helper
    {
        /// <summary>
        /// Emits the status #defines, the enable variable declarations and then the function pairs,
        /// in that order, because the generated functions refer to both the defines and the
        /// variables. The prefix and the three filled dictionaries are returned so the caller can
        /// reuse the same names and groupings.
        /// </summary>
        internal static void BuildSlotEnableDisableFunctions(ICodeFile m_ChiFile, IObjectBase CC, string szCCObjectName,
                                                            out string EnableVariablePrefix, 
                                                            out IDictionary<uint, IList<IObjectBase>> slotIdsDictionaryChannelA,
                                                            out IDictionary<uint, IList<IObjectBase>> slotIdsDictionaryChannelB,
                                                            out IDictionary<uint, IList<IObjectBase>> slotIdsDictionaryChannelAB,
                                                            bool DualChannelSystem,
                                                            GenerateSingleBufferEnableDisable GenerateSingleBufferEnable, 
                                                            GenerateSingleBufferEnableDisable GenerateSingleBufferDisable,
                                                            IBusCfgData busCfgData,
                                                            BDASAccessors accessorObj)
        {
            // OK is 0 and NOK is 1 for both directions; the generated functions start with NOK and
            // switch to OK only after their final check passes.
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, @"#define DSFRCHI_SLOT_ENABLE_OK 0");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, @"#define DSFRCHI_SLOT_ENABLE_NOK 1");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, @"#define DSFRCHI_SLOT_DISABLE_OK 0");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, @"#define DSFRCHI_SLOT_DISABLE_NOK 1");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, @"");

            string szCCName = accessorObj.BusCfgShortNameAccessor.GetValue(CC);

            // The variable name for a buffer is this prefix followed by the buffer number. For
            // example, buffer 7 gets the prefix text with 7 appended, so every channel variant
            // addresses the same variable for the same buffer.
            EnableVariablePrefix = "dsfrchi_enable_buffer_" + szCCName + CommonDMChecker.GetConfigIdAsVariablePostfix(busCfgData) + "_";
            // The dictionaries are always created fresh, so they come back empty rather than null
            // when the controller has no qualifying buffers.
            slotIdsDictionaryChannelA = new Dictionary<uint, IList<IObjectBase>>();
            slotIdsDictionaryChannelB = new Dictionary<uint, IList<IObjectBase>>();
            slotIdsDictionaryChannelAB = new Dictionary<uint, IList<IObjectBase>>();
            CollectSlotToBuffersDictionary(CC, slotIdsDictionaryChannelA,slotIdsDictionaryChannelB,slotIdsDictionaryChannelAB, accessorObj);
            // A buffer on channel AB sits in several dictionaries, but this list is distinct. That
            // keeps each buffer to a single declaration.
            IList SortedBufferNumberListProSlotId = GetSortedBufferNumberListProSlotId(slotIdsDictionaryChannelA, slotIdsDictionaryChannelB , slotIdsDictionaryChannelAB, accessorObj);
            // The variables are file-static, so the enable and disable functions of all slots and
            // channels share them.
            foreach (uint index in SortedBufferNumberListProSlotId)
            {
                m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "static UInt32 " + EnableVariablePrefix + index + ";");
            }
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, @"");
            // In a single-channel system the A and B functions get no postfix, and the AB
            // dictionary produces no functions at all. Each channel is passed the other one as its
            // second channel for the common-buffer condition.
            if (!DualChannelSystem)
            {
                GenerateSlotEnableDisableAPI(m_ChiFile, slotIdsDictionaryChannelA, slotIdsDictionaryChannelB, EnableVariablePrefix, szCCObjectName, "", GenerateSingleBufferEnable, GenerateSingleBufferDisable, busCfgData, accessorObj);
                GenerateSlotEnableDisableAPI(m_ChiFile, slotIdsDictionaryChannelB, slotIdsDictionaryChannelA, EnableVariablePrefix, szCCObjectName, "", GenerateSingleBufferEnable, GenerateSingleBufferDisable, busCfgData, accessorObj);
            }
            else
            {
                // In a dual-channel system the postfixes keep the three variants' function names
                // apart.
                GenerateSlotEnableDisableAPI(m_ChiFile, slotIdsDictionaryChannelA, slotIdsDictionaryChannelB, EnableVariablePrefix, szCCObjectName, "_chA", GenerateSingleBufferEnable, GenerateSingleBufferDisable, busCfgData, accessorObj);
                GenerateSlotEnableDisableAPI(m_ChiFile, slotIdsDictionaryChannelB, slotIdsDictionaryChannelA, EnableVariablePrefix, szCCObjectName, "_chB", GenerateSingleBufferEnable, GenerateSingleBufferDisable, busCfgData, accessorObj);
                // AB is passed as its own second channel, but the common-buffer branch is skipped
                // for the _chAB postfix, so that argument only feeds an unused list.
                GenerateSlotEnableDisableAPI(m_ChiFile, slotIdsDictionaryChannelAB, slotIdsDictionaryChannelAB, EnableVariablePrefix, szCCObjectName, "_chAB", GenerateSingleBufferEnable, GenerateSingleBufferDisable, busCfgData, accessorObj);
            }
        }

        /// <summary>
        /// Fills the three slot-to-buffer dictionaries from the controller's TX buffers whose frame
        /// has IsHWDisableable set. A channel-A or channel-B buffer also goes into AB, and an AB
        /// buffer goes into all three. Afterwards, any dictionary whose own channel string never
        /// occurred is emptied.
        /// </summary>
        private static void CollectSlotToBuffersDictionary(IObjectBase CC,
                                                            IDictionary<uint, IList<IObjectBase>> slotIdsDictionaryChannelA,
                                                            IDictionary<uint, IList<IObjectBase>> slotIdsDictionaryChannelB,
                                                            IDictionary<uint, IList<IObjectBase>> slotIdsDictionaryChannelAB,
                                                            BDASAccessors accessorObj)
        {
            bool ABBufferExist = false;
            bool ABufferExist = false;
            bool BBufferExist = false;

            // The children are re-enumerated by Count and ElementAt on each pass; the index i is
            // also what AddToSlotToBuffersDictionary uses to fetch the buffer.
            IEnumerable<IObjectBase> BuffersList = accessorObj.BusCfgDataCcIfc.Relations.IsParentOfBusCfgCCBuffer.Children(CC);

            for (int i = 0; i < BuffersList.Count(); i++)
            {
                // Only TX buffers take part; the direction value is dereferenced with Value before
                // the comparison.
                if (accessorObj.BusCfgCcBufferIfc.Data.BufferDirection.GetValue(BuffersList.ElementAt(i)).Value == EBufferDirection.TX)
                {
                    // First throws if the buffer has no frame child, and only the first frame's
                    // IsHWDisableable flag decides.
                    IObjectBase tempFrame = accessorObj.BusCfgCcBufferIfc.Relations.IsParentOfBusCfgFrame.Children(BuffersList.ElementAt(i)).First();
                    if (accessorObj.BusCfgFrameIfc.Data.IsHWDisableable.GetValue(tempFrame).Value)
                    {
                        uint SlotId = Convert.ToUInt32(accessorObj.BusCfgCcBufferIfc.Data.SlotId.GetValue(BuffersList.ElementAt(i)));
                        // The channel is matched on its string form; any text other than A, B or
                        // AB leaves the buffer out of every dictionary.
                        string szChannel = Convert.ToString(accessorObj.BusCfgCcBufferIfc.Data.Channel.GetValue(BuffersList.ElementAt(i)));
                        switch (szChannel)
                        {
                            case "A":
                                AddToSlotToBuffersDictionary(i, BuffersList, slotIdsDictionaryChannelA, SlotId);
                                AddToSlotToBuffersDictionary(i, BuffersList, slotIdsDictionaryChannelAB, SlotId);
                                ABufferExist = true;
                                break;
                            case "B":
                                AddToSlotToBuffersDictionary(i, BuffersList, slotIdsDictionaryChannelB, SlotId);
                                AddToSlotToBuffersDictionary(i, BuffersList, slotIdsDictionaryChannelAB, SlotId);
                                BBufferExist = true;
                                break;
                            case "AB":
                                // A buffer used on both channels is listed under A and B as well,
                                // so the single-channel functions and the common-buffer check see
                                // it.
                                AddToSlotToBuffersDictionary(i, BuffersList, slotIdsDictionaryChannelA, SlotId);
                                AddToSlotToBuffersDictionary(i, BuffersList, slotIdsDictionaryChannelB, SlotId);
                                AddToSlotToBuffersDictionary(i, BuffersList, slotIdsDictionaryChannelAB, SlotId);
                                ABBufferExist = true;
                                break;
                            default:
                                break;
                        }
                    }

                }
            }

            // Example: with one A buffer and one AB buffer on slot 5, B is cleared even though the
            // AB buffer was added to it, because no B-only buffer exists. A keeps both buffers and
            // AB keeps both buffers.
            if (!ABufferExist)
            {
                slotIdsDictionaryChannelA.Clear();
            }
            if (!BBufferExist)
            {
                slotIdsDictionaryChannelB.Clear();
            }
            // With only A or only B buffers, AB is cleared even though those buffers were added to
            // it. In a dual-channel system no _chAB functions then appear.
            if (!ABBufferExist)
            {
                slotIdsDictionaryChannelAB.Clear();
            }

        }

        /// <summary>
        /// Returns every buffer number found in the three dictionaries once, in ascending order. It
        /// first gathers and sorts the distinct slot ids, then collects buffer numbers slot by
        /// slot, and finally sorts the numbers themselves. Example: slot 5 holding buffers 3 and 7,
        /// and slot 2 holding buffer 4, give 3, 4, 7.
        /// </summary>
        private static IList GetSortedBufferNumberListProSlotId(IDictionary<uint, IList<IObjectBase>> slotIdsDictionaryChannelA,
                                                                IDictionary<uint, IList<IObjectBase>> slotIdsDictionaryChannelB,
                                                                IDictionary<uint, IList<IObjectBase>> slotIdsDictionaryChannelAB,
                                                                BDASAccessors accessorObj)
        {
            ArrayList SortedSlotIdList = new ArrayList();
            AddSlotIdtoUnsortedList(slotIdsDictionaryChannelA, SortedSlotIdList);
            AddSlotIdtoUnsortedList(slotIdsDictionaryChannelB, SortedSlotIdList);
            AddSlotIdtoUnsortedList(slotIdsDictionaryChannelAB, SortedSlotIdList);
            // The list holds boxed uint values, so the default comparer orders them numerically.
            SortedSlotIdList.Sort();
            ArrayList SortedBufferNumberListProSlotId = new ArrayList();
            foreach (uint SlotId in SortedSlotIdList)
            {
                AddBufferNumberToUnsortedSlotIdDictionary(SlotId, slotIdsDictionaryChannelA, SortedBufferNumberListProSlotId, accessorObj);
                AddBufferNumberToUnsortedSlotIdDictionary(SlotId, slotIdsDictionaryChannelB, SortedBufferNumberListProSlotId, accessorObj);
                AddBufferNumberToUnsortedSlotIdDictionary(SlotId, slotIdsDictionaryChannelAB, SortedBufferNumberListProSlotId, accessorObj);
            }
            // This final sort discards the per-slot order built above, so the result depends only
            // on which buffer numbers exist.
            SortedBufferNumberListProSlotId.Sort();
            return SortedBufferNumberListProSlotId;
        }

        /// <summary>
        /// For each slot key of slotIdsDictionary, writes an enable function and a disable
        /// function. Slots are visited in the dictionary's enumeration order, not sorted. Each
        /// function ends by testing the enable variables of all the slot's buffers in this channel.
        /// </summary>
        private static void GenerateSlotEnableDisableAPI( ICodeFile m_ChiFile, IDictionary<uint, IList<IObjectBase>> slotIdsDictionary,
                                                          IDictionary<uint, IList<IObjectBase>> slotIdsDictionarySecondChannel,
                                                          string EnableVariablePrefix,
                                                          string szCCObjectName, 
                                                          string channelPostfix, 
                                                          GenerateSingleBufferEnableDisable GenerateSingleBufferEnable, 
                                                          GenerateSingleBufferEnableDisable GenerateSingleBufferDisable,
                                                          IBusCfgData busCfgData,
                                                          BDASAccessors accessorObj
                                                )
        {

            ArrayList SortedBufferNumberListProSlotId = new ArrayList();
            ArrayList SortedBufferNumberListProSlotIdSecondChannel = new ArrayList();
            foreach (uint SlotId in slotIdsDictionary.Keys)
            {
                // Both lists are reused across slots and cleared first, so no buffer numbers carry
                // over from the previous slot.
                SortedBufferNumberListProSlotId.Clear();
                AddBufferNumberToUnsortedSlotIdDictionary(SlotId, slotIdsDictionary, SortedBufferNumberListProSlotId, accessorObj);
                SortedBufferNumberListProSlotId.Sort();

                SortedBufferNumberListProSlotIdSecondChannel.Clear();
                // The second channel may not contain this slot or may have been cleared; the list
                // then stays empty.
                AddBufferNumberToUnsortedSlotIdDictionary(SlotId, slotIdsDictionarySecondChannel, SortedBufferNumberListProSlotIdSecondChannel, accessorObj);
                SortedBufferNumberListProSlotIdSecondChannel.Sort();
                
                // Puts a blank line between consecutive buffer blocks but not before the first
                // one.
                bool flag = false;

                m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "UInt32 dsfrchi_tx_slot_enable_" + SlotId + channelPostfix + CommonDMChecker.GetConfigIdAsVariablePostfix(busCfgData) + @"( void )");
                m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, @"{");
                // The generated function reports NOK unless the closing check finds every buffer
                // variable at 1.
                m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\tUInt32 SlotEnableStatus = DSFRCHI_SLOT_ENABLE_NOK;");
                foreach (uint BufferNumber in SortedBufferNumberListProSlotId)
                {
                    if (flag)
                    {
                        m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
                    }

                    if (!channelPostfix.Equals("_chAB"))
                    {

                        // An AB buffer in a per-channel function is enabled only while its
                        // variable is 0 and every other buffer of the same slot on the second
                        // channel has its variable at 1.
                        if (IsBufferInCommonBufferMode(slotIdsDictionary[SlotId], BufferNumber ,accessorObj))
                        {
                            string szLine = "\tif( " + EnableVariablePrefix + BufferNumber + " == 0";

                            // With at most one second-channel entry, that entry can only be this
                            // buffer itself, so the condition closes at once.
                            if (SortedBufferNumberListProSlotIdSecondChannel.Count <= 1)
                            {
                                szLine += " )";
                            }
                            else
                            {
                                szLine += " &&";
                            }

                            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, szLine);
                            szLine = "\t\t";
                            // Example: buffer 3 (AB) on slot 5 with second-channel buffers 3 and
                            // 4. The code writes "if( prefix3 == 0 &&", skips 3 in the loop and
                            // writes "prefix4 == 1 )".
                            for (int index = 0; index < SortedBufferNumberListProSlotIdSecondChannel.Count; index++)
                            {
                                if (Convert.ToUInt32(SortedBufferNumberListProSlotIdSecondChannel[index]) != BufferNumber)
                                {
                                    szLine += EnableVariablePrefix + SortedBufferNumberListProSlotIdSecondChannel[index] + " == 1";
                                    // The condition closes on the last entry, or on the
                                    // second-to-last entry when the last one is this buffer and is
                                    // skipped. Example: with entries 4 and 3 for buffer 3, it
                                    // closes after 4.
                                    if (index == (SortedBufferNumberListProSlotIdSecondChannel.Count - 1) || (index == (SortedBufferNumberListProSlotIdSecondChannel.Count - 2) && Convert.ToUInt32(SortedBufferNumberListProSlotIdSecondChannel[index + 1]) == BufferNumber))
                                    {
                                        szLine += " )";
                                    }
                                    else
                                    {
                                        szLine += " &&";
                                    }

                                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, szLine);
                                    szLine = "\t\t";
                                }
                            }
                        }
                        else
                        {
                            // Buffers that are not in common-buffer mode only need their own
                            // variable to be 0.
                            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\tif( " + EnableVariablePrefix + BufferNumber + " == 0 )");
                        }
                    }
                    else
                    {
                        // The AB variant applies no cross-channel condition.
                        m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\tif( " + EnableVariablePrefix + BufferNumber + " == 0 )");

                    }
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t{");
                    // The delegate is called between the emitted braces, so code it appends to the
                    // same file lands inside the if block.
                    GenerateSingleBufferEnable(EnableVariablePrefix, BufferNumber, szCCObjectName);
                    flag = true;
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t}");
                }

                if (flag)
                {
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
                }

                // The final check reads the variables after all enable blocks have run, so the
                // status reflects the whole slot.
                GenerateSlotEnableCheck(m_ChiFile, SortedBufferNumberListProSlotId, EnableVariablePrefix);
                m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, @"");
                m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\treturn SlotEnableStatus;");
                m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, @"}");
                m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, @"");

                // Resets the separator flag so the disable function starts without a leading blank
                // line.
                flag = false;

                m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "UInt32 dsfrchi_tx_slot_disable_" + SlotId + channelPostfix + CommonDMChecker.GetConfigIdAsVariablePostfix(busCfgData) + @"( void )");
                m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, @"{");
                m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\tUInt32 SlotDisableStatus = DSFRCHI_SLOT_DISABLE_NOK;");
                foreach (uint BufferNumber in SortedBufferNumberListProSlotId)
                {
                    if (flag)
                    {
                        m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
                    }

                    // Only buffers whose variable is currently 1 are disabled; there is no
                    // cross-channel condition on this side.
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\tif( " + EnableVariablePrefix + BufferNumber + " == 1 )");
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t{");
                    GenerateSingleBufferDisable(EnableVariablePrefix, BufferNumber, szCCObjectName);
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t}");
                    flag = true;
                }

                if (flag)
                {
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
                }
                // Sets SlotDisableStatus to OK only when every buffer variable of the slot is 0.
                GenerateSlotDisableCheck(m_ChiFile, SortedBufferNumberListProSlotId, EnableVariablePrefix);
                m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, @"");
                m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\treturn SlotDisableStatus;");
                m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, @"}");
                m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, @"");
            }
        }

        /// <summary>
        /// This method checks whether buffer is in common buffer mode.
        /// </summary>
        /// <param name="buffersList"></param>
        /// <param name="bufferNumber"></param>
        /// <param name="accessorObj"></param>
        /// <returns></returns>
        private static bool IsBufferInCommonBufferMode(IList<IObjectBase> buffersList, uint bufferNumber, BDASAccessors accessorObj)
        {
            bool isThisBufferInCCBufferMode = false;
            IObjectBase tempBuffer = null;

            //Find required buffer object
            foreach(IObjectBase ccbuffer in buffersList)
            {
                // The first buffer with a matching number wins; later duplicates are ignored.
                if (bufferNumber == Convert.ToUInt32(accessorObj.BusCfgCcBufferIfc.Data.BufferNumber.GetValue(ccbuffer)))
                {   
                    tempBuffer = ccbuffer;
                    break;
                }                          
            }

            // An unmatched number leaves tempBuffer null, so the result is false. Otherwise the
            // raw channel value is compared with the string AB through Equals.
            if (tempBuffer != null &&
                accessorObj.BusCfgCcBufferIfc.Data.Channel.GetValue(tempBuffer).Equals("AB"))
                isThisBufferInCCBufferMode = true;

            return isThisBufferInCCBufferMode;
        }


        /// <summary>
        /// Adds the buffer at the given position to the slot's list, creating the list when the
        /// slot is first seen. Adding the same buffer twice leaves a single entry.
        /// </summary>
        private static void AddToSlotToBuffersDictionary(int index, IEnumerable<IObjectBase> BuffersList, IDictionary<uint, IList<IObjectBase>> Dictionary, uint SlotId)
        {
            IList<IObjectBase> tempBufferList;
            if (Dictionary.Keys.Contains(SlotId))
            {
                tempBufferList = Dictionary[SlotId];
                if (!tempBufferList.Contains(BuffersList.ElementAt(index)))
                {   
                    tempBufferList.Add(BuffersList.ElementAt(index));
                }
            }
            else
            {   
                tempBufferList = new List<IObjectBase>();   
                tempBufferList.Add(BuffersList.ElementAt(index));
                Dictionary.Add(SlotId, tempBufferList);
            }
        }

        /// <summary>
        /// Appends the boxed buffer numbers of the slot's buffers to the list, skipping numbers
        /// already present. It does nothing when the dictionary lacks the slot, which is how a
        /// cleared or non-matching channel contributes nothing.
        /// </summary>
        private static void AddBufferNumberToUnsortedSlotIdDictionary(uint SlotId, IDictionary<uint, IList<IObjectBase>> slotIdsDictionary, IList SortedBufferNumberListProSlotId, BDASAccessors accessorObj)
        {
            if (slotIdsDictionary.ContainsKey(SlotId))
            {
                uint BufferNumber;
                foreach (IObjectBase Buffer in slotIdsDictionary[SlotId])
                {
                    BufferNumber = Convert.ToUInt32(accessorObj.BusCfgCcBufferIfc.Data.BufferNumber.GetValue(Buffer));
                    if (!SortedBufferNumberListProSlotId.Contains(BufferNumber))
                    {
                        SortedBufferNumberListProSlotId.Add(BufferNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Merges the dictionary's slot ids into the list without duplicates; sorting is left to
        /// the caller.
        /// </summary>
        private static void AddSlotIdtoUnsortedList(IDictionary<uint, IList<IObjectBase>> slotIdsDictionary, IList SortedSlotIdList)
        {
            foreach (uint SlotId in slotIdsDictionary.Keys)
            {
                if (!SortedSlotIdList.Contains(SlotId))
                {
                    SortedSlotIdList.Add(SlotId);
                }
            }
        }

        /// <summary>
        /// Writes "if( v == 0 )" over all the given variables, joined by &amp;&amp;, with the first
        /// line indented once and the rest twice. Example for 3, 4, 7: "if( p3 == 0 &amp;&amp;",
        /// "p4 == 0 &amp;&amp;", "p7 == 0 )". Slot lists always hold at least one buffer; an empty
        /// list would leave the assignment unconditional.
        /// </summary>
        private static void GenerateSlotDisableCheck(ICodeFile m_ChiFile, IList SortedBufferNumberListProSlotId, string EnableVariablePrefix)
        {
            string szLine = "if( ";
            for (int i = 0; i < SortedBufferNumberListProSlotId.Count; i++)
            {
                if (i == 0)
                {
                    szLine = szLine + EnableVariablePrefix + SortedBufferNumberListProSlotId[i] + " == 0";
                    if (SortedBufferNumberListProSlotId.Count > 1)
                    {
                        szLine = szLine + " &&";
                    }
                    else
                    {
                        szLine = szLine + " )";
                    }

                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t" + szLine);
                }
                else
                {
                    szLine = EnableVariablePrefix + SortedBufferNumberListProSlotId[i] + " == 0";
                    if (i != SortedBufferNumberListProSlotId.Count - 1)
                    {
                        szLine = szLine + " &&";
                    }
                    else
                    {
                        szLine = szLine + " )";
                    }
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t\t" + szLine);
                }
            }
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t{");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t\tSlotDisableStatus = DSFRCHI_SLOT_DISABLE_OK;");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t}");
        }

        /// <summary>
        /// Mirrors the disable check but tests for 1 and sets SlotEnableStatus. For a single buffer
        /// 5 it writes one line, "if( p5 == 1 )", before the block.
        /// </summary>
        private static void GenerateSlotEnableCheck(ICodeFile m_ChiFile, IList SortedBufferNumberListProSlotId, string EnableVariablePrefix)
        {
            string szLine = "if( ";
            for (int i = 0; i < SortedBufferNumberListProSlotId.Count; i++)
            {
                if (i == 0)
                {
                    szLine = szLine + EnableVariablePrefix + SortedBufferNumberListProSlotId[i] + " == 1";
                    if (SortedBufferNumberListProSlotId.Count > 1)
                    {
                        szLine = szLine + " &&";
                    }
                    else
                    {
                        szLine = szLine + " )";
                    }

                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t" + szLine);
                }
                else
                {
                    szLine = EnableVariablePrefix + SortedBufferNumberListProSlotId[i] + " == 1";
                    if (i != SortedBufferNumberListProSlotId.Count - 1)
                    {
                        szLine = szLine + " &&";
                    }
                    else
                    {
                        szLine = szLine + " )";
                    }
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t\t" + szLine);
                }
            }
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t{");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t\tSlotEnableStatus = DSFRCHI_SLOT_ENABLE_OK;");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t}");
        }

    }

}
