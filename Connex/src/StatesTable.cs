using System;
using System.Collections;

namespace Connex
{
	/// <summary>
	/// Maps each record state to the set of actions it permits, and answers whether one action is
	/// allowed in one state.
	/// </summary>
	internal class StatesTable
	{
		/// <summary>
		/// One flag per action. Callers pass these to EnableAction, and each flag is tested against
		/// a state's mask from Actions. The underlying type must stay long, the same as Actions, or
		/// the cast in EnableAction fails.
		/// </summary>
		public enum ActionLabels : long
		{
			eDisplayLabel		= 0x00000001, // 1
			eApplyCD			= 0x00000002, // 2
			eUncontrolHdg		= 0x00000004, // 4
			eReplace_UpdtHldg	= 0x00000008, // 8
			eMerge				= 0x00000010, // 16
			eLockLinkedAuth		= 0x00000020, // 32
			eDisplayHldgs		= 0x00000040, // 64

			eDeleteFromWC		= 0x00000080, // 128
			eControlSingle		= 0x00000100, // 256
			eControlAllHdgs		= 0x00000200, // 512
			eCancelMerge		= 0x00000400, // 1024
			eReformat			= 0x00000800, // 2048

			ePrintList			= 0x00001000, // 4096
			ePrint				= 0x00002000, // 8192
			ePrintLabels		= 0x00004000, // 16384
			eExport				= 0x00008000, // 32768

			eSaveInLocalFile	= 0x00010000, // 65536
			eDeleteRecord		= 0x00020000, // 131072
			eSaveRecordOnline	= 0x00040000, // 262144

			eSetStatus			= 0x00080000, // 524288
			eReplace			= 0x00100000, // 1048576
			eRelease			= 0x00200000, // 2097152
			eLock				= 0x00400000, // 4194304
			eReportError		= 0x00800000, // 8388608
			eDeleteHoldings		= 0x01000000, // 16777216

			eAlternateProduce	= 0x02000000, // 33554432
			eProduce			= 0x04000000, // 67108864
			eUpdateHoldings		= 0x08000000, // 134217728
			eValidate			= 0x10000000, // 268435456
			eSubmit				= 0x20000000, // 536870912
			eAddToOnlineAF		= 0x40000000, // 1073741824
		}

		/// <summary>
		/// Permitted-action masks, built from ActionLabels bits. For example, 0x00092802 allows
		/// eApplyCD (0x2), eReformat (0x800), ePrint (0x2000), eSaveInLocalFile (0x10000) and
		/// eSetStatus (0x80000). Several members share a value. The state table refers to them by
		/// name, so two states can point at equal masks under different names.
		/// </summary>
		private enum Actions : long
		{
			eAction_1	= 0x3F1AE80F, // 1058727951			// set found rec, rec type, bibStat, mod, output rec, local
			eAction_2	= 0x3F9EEB6F, // 1067379567			// " " , WC AF, mod (new type), output rec, noBibFlag
			eAction_3	= 0x3F1BE80F, // 1058793487			// " " , mod, output rec, noBibFlag
			eAction_4	= 0x3FCDEB67, // 1070459751			// " " , online rec
			eAction_5	= 0x3FDFEB6F, // 1071639407			// " " , Final list
			eAction_6	= 0x3FDDEB6F, // 1071508335			// " " , saved authrec
			eAction_7	= 0x3FDFEB6F, // 1071639407			// " " , new WC af
			eAction_8	= 0x30BDEBEF, // 817753071			// set "conrolled" mode, rec type, mod, output rec, local
			eAction_9	= 0x30BFEB6F, // 817884015			// " " , WC AF, mod (new type), output rec, noBibFlag
			eAction_10	= 0x30ADEBE7, // 816704487			// " " , mod, output rec, noBibFlag
			eAction_11	= 0x30BFEB6F, // 817884015			// " " , online rec
			eAction_12	= 0x3F9FEB6F, // 1067445103			// field mod initiated, rec type, setMod flag, output rec, local
			eAction_13	= 0x00092802, // 600066				// on update header
			eAction_14	= 0x3E096807, // 1040803847			// field mod initiated, rec type, home bib bit, mod, local
			eAction_15	= 0x3E0A6807, // 1040869383			// " " , bibStat, mod
			eAction_16	= 0x3E0B6807, // 1040934919			// " " , bibStat, mod, WC BIB
			eAction_17	= 0x000D2802, // 862210				// on add field
			eAction_18	= 0x3E0F6B27, // 1041197863			// field mod (n/a to u/c), rec type, bits, bibStat, mod, undup flag
			eAction_19	= 0x3E0F6B27, // 1041197863			// field mod(n/a u/c debug), rec type, bits, bibStat, mod, undup flag
			eAction_20	= 0x3E0D6B27, // 1041066791			// field mod, rec type, mod bit, bibStat, undup flag
			eAction_21	= 0x3E0F6B27, // 1041197863			// field mod, rec type, mod bit, bibStat, on Coll Ag, undup flag
			eAction_22	= 0x3E0E6B27, // 1041132327			// field mod, rec type, bibStat, mod, undup flag
			eAction_23	= 0x00080000, // 524288				// 139L output <<<
			eAction_24	= 0x00080000, // 524288				// 139L debug output <<<
			eAction_25	= 0x00080000, // 524288				// 139L debug output <<<
			eAction_26	= 0x00080000, // 524288				// 139L debug output <<<
			eAction_27	= 0x00080000, // 524288				// 139L debug output <<<
			eAction_28	= 0x00080000, // 524288				// 139L debug output <<<
			eAction_29	= 0x10006C53, // 268463187			// set rec type, mod, local
			eAction_30	= 0x10006C53, // 268463187			// " " , mod, WC AF
			eAction_31	= 0x000D2802, // 862210				// on add field (debug)
			eAction_32	= 0x000D2802, // 862210				// on add field (not add or verify mode)
			eAction_33	= 0x00092802, // 600066				// on update header (debug)
			eAction_34	= 0x00092802, // 600066				// on update header (not add or verify mode)
			eAction_35	= 0x000E2802, // 927746				// on update header, mod, local
			eAction_36	= 0x000A2802, // 665602				// on update header, WC AF
			eAction_37	= 0x000F2802, // 993282				// on update header, mod, rec type
			eAction_38	= 0x000F2802, // 993282				// on update header debug, mod, rec type
			eAction_39	= 0x000B2802, // 731138				// on update header, WC BIB
			eAction_40	= 0x000F2802, // 993282				// on update header, mod, rec type, native encoding level
			eAction_41	= 0x000D2802, // 862210				// on add field
			eAction_42	= 0x000D2802, // 862210				// on add field (not add or verify mode)
			eAction_43	= 0x00092802, // 600066				// on update header
			eAction_44	= 0x00092802, // 600066				// on update header (not add or verify mode)
			eAction_45	= 0x000E2802, // 927746				// on update header, mod, local
			eAction_46	= 0x000A2802, // 665602				// on update header, WC AF
			eAction_47	= 0x000F2802, // 993282				// on update header, mod, rec type
			eAction_48	= 0x000F2802, // 993282				// on update header debug, mod, rec type
			eAction_49	= 0x000B2802, // 731138				// on update header, WC BIB
			eAction_50	= 0x000F2802, // 993282				// on update header, mod, rec type, native encoding level
			eAction_51	= 0x3F1AF00A, // 1058729994			// field mod, rec type, bit, mod
			eAction_52	= 0x701AB002, // 1880797186			// field mod, rec type, bits, UF, mod (online)
			eAction_53	= 0x00001000, // 4096				// create from work form
			eAction_54	= 0x301BA802, // 807118850			// rec type, bibStat, mod, update WF
			eAction_55	= 0x3019A802, // 806987778			// rec type, bibStat, mod, WF undup
			eAction_56	= 0x30DFA802, // 819963906			// rec type, bibStat, mod, WF undup
			eAction_57	= 0x30BFA802, // 817866754			// rec type, bibStat, mod, WF
			eAction_58	= 0x30DDA802, // 819832834			// rec type, bibStat, mod, WF undup
			eAction_59	= 0x30BDA882, // 817735810			// rec type, bibStat, mod, WF undup
			eAction_60	= 0x30BFA802, // 817866754			// rec type, bibStat, mod, WF
			eAction_61	= 0x301AA802, // 807053314			// rec type, bibStat, mod, update WF
			eAction_62	= 0x3018A802, // 806922242			// rec type, bibStat, mod, WF undup
			eAction_63	= 0x30DEA802, // 819898370			// rec type, bibStat, mod, WF undup
			eAction_64	= 0x30BEA802, // 817801218			// rec type, bibStat, mod, WF
			eAction_65	= 0x30CDA802, // 818784258			// rec type, bibStat, mod, WF undup
			eAction_66	= 0x30ADA882, // 816687234			// rec type, bibStat, mod, WF undup
			eAction_67	= 0x30BFA802, // 817866754			// rec type, bibStat, mod, WF
			eAction_68	= 0x700B2802, // 1879779330			// unchgT15, rec type, WF undupl, UF (online)
			eAction_69	= 0x700F2802, // 1880041474			// unchgT15, rec type, bib stat, mod, WF undupl, UF (online)
			eAction_70	= 0x70092802, // 1879648258			// unchgT15, rec type, bib stat, sf undupl, UF
			eAction_71	= 0x700D2802, // 1879910402			// unchgT15, rec type, WF undupl, UF (online)
			eAction_72	= 0x700F2802, // 1880041474			// unchgT15, rec type, bib stat, mod, WF undupl, UF (online)
			eAction_73	= 0x700F2802, // 1880041474			// undup(LC), unchgT15, rec type, bib stat, mod, WF undupl, UF (online)
			eAction_74	= 0x700A2802, // 1879713794			// unchgT15, rec type, WF undupl, UF (online)
			eAction_75	= 0x700E2802, // 1879975938			// unchgT15, rec type, WF undupl, UF (online)
			eAction_76	= 0x000D2802, // 862210				// on add field
			eAction_77	= 0x10092802, // 269035522			// set undupl bit, mod local
			eAction_78	= 0x30DFA802, // 819963906
			eAction_79	= 0x30DFA802, // 819963906
			eAction_80	= 0x00002000, // 8192				// field mod 000 tag
			eAction_81	= 0x00001000, // 4096				// create bib from WF
			eAction_82	= 0x3F1EF00A, // 1058992138			// rec type, undupl bit, UF, mod, no bib flag
			eAction_83	= 0x701EB002, // 1881059330			// unchgT15. rec type, bits, UF, mod (online)
			eAction_84	= 0x00002000, // 8192				// field mod bool tag
			eAction_85	= 0x00002000, // 8192				// field mod support tag
			eAction_86	= 0x00002000, // 8192				// field mod on 000 tag
			eAction_87	= 0x00002000, // 8192				// field mod on 005,008
			eAction_88	= 0x00002000, // 8192				// field mod name change tag (043/059)
			eAction_89	= 0x00002000, // 8192				// field mod on 000 tag
		}

		// Each state generates a bit identifier. The bits are used in masks that govern whether
		// a given action may be taken in the given state.
		public enum States : int
		{
			eState_1	= 0x00012800, // 75776
			eState_2	= 0x00012C00, // 76800
			eState_3	= 0x00013800, // 79872
			eState_4	= 0x00012400, // 74752
			eState_5	= 0x00012600, // 75264
			eState_6	= 0x00013400, // 78848
			eState_7	= 0x00013600, // 79360
			eState_8	= 0x00013480, // 78976
			eState_9	= 0x00013680, // 79488
			eState_10	= 0x00012480, // 74880
			eState_11	= 0x00012680, // 75392
			eState_12	= 0x00013C00, // 80896
			eState_13	= 0x00014000, // 81920
			eState_14	= 0x00015000, // 86016
			eState_15	= 0x00014800, // 83968
			eState_16	= 0x00015800, // 88064
			eState_17	= 0x00014400, // 82944
			eState_18	= 0x00014600, // 83456
			eState_19	= 0x00015600, // 87552
			eState_20	= 0x00015400, // 87040
			eState_21	= 0x00015C00, // 89088
			eState_22	= 0x00014C00, // 84992
			eState_23	= 0x00010840, // 67648
			eState_24	= 0x00010C40, // 68672
			eState_25	= 0x00011840, // 71744
			eState_26	= 0x00010640, // 67136
			eState_27	= 0x00011640, // 71232
			eState_28	= 0x00011C40, // 72768
			eState_29	= 0x00012420, // 74784
			eState_30	= 0x00013420, // 78880
			eState_31	= 0x0001C400, // 115712
			eState_32	= 0x0001D400, // 119808
			eState_33	= 0x0001C000, // 114688
			eState_34	= 0x0001D000, // 118784
			eState_35	= 0x00018C00, // 101376
			eState_36	= 0x00018800, // 100352
			eState_37	= 0x00018400, // 99328
			eState_38	= 0x00019C00, // 105472
			eState_39	= 0x00019800, // 104448
			eState_40	= 0x00019400, // 103424
			eState_41	= 0x0000C400, // 50176
			eState_42	= 0x0000D400, // 54272
			eState_43	= 0x0000C000, // 49152
			eState_44	= 0x0000D000, // 53248
			eState_45	= 0x00008C00, // 35840
			eState_46	= 0x00008800, // 34816
			eState_47	= 0x00008400, // 33792
			eState_48	= 0x00009C00, // 39936
			eState_49	= 0x00009800, // 38912
			eState_50	= 0x00009400, // 37888
			eState_51	= 0x00000008, // 8
			eState_52	= 0x00000010, // 16
			eState_53	= 0x00000404, // 1028
			eState_54	= 0x00003800, // 14336
			eState_55	= 0x00003880, // 14464
			eState_56	= 0x00003C00, // 15360
			eState_57	= 0x00003C80, // 15488
			eState_58	= 0x00003400, // 13312
			eState_59	= 0x00003480, // 13440
			eState_60	= 0x00003680, // 13952
			eState_61	= 0x00002800, // 10240
			eState_62	= 0x00002880, // 10368
			eState_63	= 0x00002C00, // 11264
			eState_64	= 0x00002C80, // 11392
			eState_65	= 0x00002400, // 9216
			eState_66	= 0x00002480, // 9344
			eState_67	= 0x00002680, // 9856
			eState_68	= 0x00005800, // 22528
			eState_69	= 0x00005C00, // 23552
			eState_70	= 0x00005000, // 20480
			eState_71	= 0x00005400, // 21504
			eState_72	= 0x00005600, // 22016
			eState_73	= 0x00004600, // 17920
			eState_74	= 0x00004800, // 18432
			eState_75	= 0x00004C00, // 19456
			eState_76	= 0x00004400, // 17408
			eState_77	= 0x00004000, // 16384
			eState_78	= 0x00002600, // 9728
			eState_79	= 0x00003600, // 13824
			eState_80	= 0x00000401, // 1025
			eState_81	= 0x00000402, // 1026
			eState_82	= 0x00000408, // 1032
			eState_83	= 0x00000410, // 1040
			eState_84	= 0x00014700, // 83712
			eState_85	= 0x00012780, // 75648
			eState_86	= 0x00012700, // 75520
			eState_87	= 0x00004700, // 18176
			eState_88	= 0x00002780, // 10112
			eState_89	= 0x00002700, // 9984
		}

		/// <summary>
		/// Named bits from which the States values are composed. The states table uses only the
		/// composed States values, never these bits one by one.
		/// </summary>
		public enum StateLabels : int
		{
			eNewsRec				= 0x00000001, // 1
			eOnlineFinalList		= 0x00000002, // 2
			eOnlineList				= 0x00000004, // 4
			eLocalBibList			= 0x00000008, // 8
			eLocalAuthList			= 0x00000010, // 16
			eLockedForMerge			= 0x00000020, // 32
			ePDR					= 0x00000040, // 64
			eLocked					= 0x00000080, // 128
			eReviewFile				= 0x00000100, // 256
			eSF						= 0x00000200, // 512
			eOnline					= 0x00000400, // 1024
			eLocal					= 0x00000800, // 2048
			eMod					= 0x00001000, // 4096
			eWC_AF					= 0x00002000, // 8192
			eWorkform				= 0x00004000, // 16384
			eCD						= 0x00008000, // 32768
			eBib					= 0x00010000, // 65536
			eSupported				= 0x00020000, // 131072
		}

		/// <summary>
		/// Key is a boxed States value and the value is a boxed Actions mask. Lookups succeed only
		/// when the caller passes a States value that matches a key exactly.
		/// </summary>
		private Hashtable m_StatesHash = new Hashtable();
		/// <summary>
		/// The table is filled once here, so every instance holds the same fixed mapping.
		/// </summary>
		public StatesTable()
		{
			InitStates();
		}

		/// <summary>
		/// Rebuilds the state-to-mask table from scratch. Calling it again gives the same contents.
		/// </summary>
		private void InitStates()
		{
			if (m_StatesHash == null)
			{
				m_StatesHash = new Hashtable();
			}

			// Clearing first matters because Hashtable.Add throws ArgumentException on a key that
			// is already present. Without it, a second call would fail on the first entry.
			if (m_StatesHash.Count > 0)
			{
				m_StatesHash.Clear();
			}
			// Add is used rather than the indexer, so a States value mapped twice throws instead
			// of silently overwriting the earlier mask.
			m_StatesHash.Add(States.eState_1, Actions.eAction_1);
			m_StatesHash.Add(States.eState_2, Actions.eAction_2);
			m_StatesHash.Add(States.eState_3, Actions.eAction_3);
			m_StatesHash.Add(States.eState_4, Actions.eAction_4);
			m_StatesHash.Add(States.eState_5, Actions.eAction_5);
			m_StatesHash.Add(States.eState_6, Actions.eAction_6);
			// This state reuses the eAction_5 mask rather than its own numbered one, so both
			// states allow exactly the same actions.
			m_StatesHash.Add(States.eState_7, Actions.eAction_5);
			m_StatesHash.Add(States.eState_8, Actions.eAction_8);
			m_StatesHash.Add(States.eState_9, Actions.eAction_9);
			m_StatesHash.Add(States.eState_10,Actions.eAction_10);
			m_StatesHash.Add(States.eState_11,Actions.eAction_9);
			m_StatesHash.Add(States.eState_12,Actions.eAction_12);
			m_StatesHash.Add(States.eState_13,Actions.eAction_13);
			m_StatesHash.Add(States.eState_14,Actions.eAction_14);
			m_StatesHash.Add(States.eState_15,Actions.eAction_15);
			m_StatesHash.Add(States.eState_16,Actions.eAction_16);
			m_StatesHash.Add(States.eState_17,Actions.eAction_17);
			m_StatesHash.Add(States.eState_18,Actions.eAction_18);
			m_StatesHash.Add(States.eState_19,Actions.eAction_18);
			m_StatesHash.Add(States.eState_20,Actions.eAction_20);
			m_StatesHash.Add(States.eState_21,Actions.eAction_18);
			m_StatesHash.Add(States.eState_22,Actions.eAction_22);
			// States 23 through 28 all share eAction_23, which allows only eSetStatus (0x80000).
			m_StatesHash.Add(States.eState_23,Actions.eAction_23);
			m_StatesHash.Add(States.eState_24,Actions.eAction_23);
			m_StatesHash.Add(States.eState_25,Actions.eAction_23);
			m_StatesHash.Add(States.eState_26,Actions.eAction_23);
			m_StatesHash.Add(States.eState_27,Actions.eAction_23);
			m_StatesHash.Add(States.eState_28,Actions.eAction_23);
			m_StatesHash.Add(States.eState_29,Actions.eAction_29);
			m_StatesHash.Add(States.eState_30,Actions.eAction_29);
			// From here on, many states point at a few shared header and add-field masks. Editing
			// one of those Actions values changes every state that names it.
			m_StatesHash.Add(States.eState_31,Actions.eAction_17);
			m_StatesHash.Add(States.eState_32,Actions.eAction_17);
			m_StatesHash.Add(States.eState_33,Actions.eAction_13);
			m_StatesHash.Add(States.eState_34,Actions.eAction_13);
			m_StatesHash.Add(States.eState_35,Actions.eAction_35);
			m_StatesHash.Add(States.eState_36,Actions.eAction_36);
			m_StatesHash.Add(States.eState_37,Actions.eAction_37);
			m_StatesHash.Add(States.eState_38,Actions.eAction_37);
			m_StatesHash.Add(States.eState_39,Actions.eAction_39);
			m_StatesHash.Add(States.eState_40,Actions.eAction_37);
			m_StatesHash.Add(States.eState_41,Actions.eAction_17);
			m_StatesHash.Add(States.eState_42,Actions.eAction_17);
			m_StatesHash.Add(States.eState_43,Actions.eAction_13);
			m_StatesHash.Add(States.eState_44,Actions.eAction_13);
			m_StatesHash.Add(States.eState_45,Actions.eAction_35);
			m_StatesHash.Add(States.eState_46,Actions.eAction_36);
			m_StatesHash.Add(States.eState_47,Actions.eAction_37);
			m_StatesHash.Add(States.eState_48,Actions.eAction_37);
			m_StatesHash.Add(States.eState_49,Actions.eAction_39);
			m_StatesHash.Add(States.eState_50,Actions.eAction_37);
			m_StatesHash.Add(States.eState_51,Actions.eAction_51);
			m_StatesHash.Add(States.eState_52,Actions.eAction_52);
			m_StatesHash.Add(States.eState_53,Actions.eAction_53);
			m_StatesHash.Add(States.eState_54,Actions.eAction_54);
			m_StatesHash.Add(States.eState_55,Actions.eAction_55);
			m_StatesHash.Add(States.eState_56,Actions.eAction_56);
			m_StatesHash.Add(States.eState_57,Actions.eAction_57);
			m_StatesHash.Add(States.eState_58,Actions.eAction_58);
			m_StatesHash.Add(States.eState_59,Actions.eAction_59);
			m_StatesHash.Add(States.eState_60,Actions.eAction_57);
			m_StatesHash.Add(States.eState_61,Actions.eAction_61);
			m_StatesHash.Add(States.eState_62,Actions.eAction_62);
			m_StatesHash.Add(States.eState_63,Actions.eAction_63);
			m_StatesHash.Add(States.eState_64,Actions.eAction_64);
			m_StatesHash.Add(States.eState_65,Actions.eAction_65);
			m_StatesHash.Add(States.eState_66,Actions.eAction_66);
			m_StatesHash.Add(States.eState_67,Actions.eAction_57);
			m_StatesHash.Add(States.eState_68,Actions.eAction_68);
			m_StatesHash.Add(States.eState_69,Actions.eAction_69);
			m_StatesHash.Add(States.eState_70,Actions.eAction_70);
			m_StatesHash.Add(States.eState_71,Actions.eAction_71);
			m_StatesHash.Add(States.eState_72,Actions.eAction_69);
			m_StatesHash.Add(States.eState_73,Actions.eAction_69);
			m_StatesHash.Add(States.eState_74,Actions.eAction_74);
			m_StatesHash.Add(States.eState_75,Actions.eAction_75);
			m_StatesHash.Add(States.eState_76,Actions.eAction_17);
			m_StatesHash.Add(States.eState_77,Actions.eAction_77);
			m_StatesHash.Add(States.eState_78,Actions.eAction_56);
			m_StatesHash.Add(States.eState_79,Actions.eAction_56);
			m_StatesHash.Add(States.eState_80,Actions.eAction_80);
			m_StatesHash.Add(States.eState_81,Actions.eAction_53);
			m_StatesHash.Add(States.eState_82,Actions.eAction_82);
			// States that have no entry here, including any States member not listed above, get no
			// actions at all from EnableAction.
			m_StatesHash.Add(States.eState_83,Actions.eAction_83);
			m_StatesHash.Add(States.eState_84,Actions.eAction_84);
			m_StatesHash.Add(States.eState_85,Actions.eAction_85);
			m_StatesHash.Add(States.eState_86,Actions.eAction_86);
			m_StatesHash.Add(States.eState_87,Actions.eAction_87);
			m_StatesHash.Add(States.eState_88,Actions.eAction_88);
			m_StatesHash.Add(States.eState_89,Actions.eAction_89);
		}

		/// <summary>
		/// Returns true when eActionLabel shares at least one bit with the mask for eState. If
		/// eActionLabel combines several flags, one permitted flag is enough for true. A state with
		/// no entry, or an action value of zero, always gives false.
		/// </summary>
		public bool EnableAction(States eState, ActionLabels eActionLabel)
		{
			bool bRetVal = false;
			// Contains is checked first so that unmapped states give false rather than trying to
			// cast a null. The stored Actions box is unboxed as ActionLabels, which the runtime
			// allows only because both enums have long as their underlying type. For example,
			// eState_13 maps to 0x00092802. With ePrint (0x2000) the AND is 0x2000, so the result
			// is true. With eValidate (0x10000000) the AND is 0, so the result is false.
			if (m_StatesHash.Contains(eState) && (((ActionLabels)m_StatesHash[eState] & eActionLabel) != 0x0))
			{
				bRetVal = true;
			}

			return bRetVal;
		}
	}
}
