/*
 * Maps time-zone abbreviations to integer values. Several names share a value: GMT, AZOST and WET
 * are all 0, and ALMT and BDT are both 12. Turning a value back into a name therefore cannot tell
 * these apart, and default(GmtSynonyms) equals GMT.
 */
namespace Bramelor.Interconnect.Demo {
	/// <summary>
	/// Вспомогательное перечисление
	/// </summary>
	public enum GmtSynonyms {
		AFT = 9,
		AKDT = -16,
		AKST = -18,
		ALMT = 12,
		ARST = -4,
		ART = -6,
		AZOST = 0,
		AZOT = -2,
		AZST = 10,
		AZT = 8,
		BDT = 12,
		BOT = -8,
		BRST = -4,
		BRT = -6,
		BST = 2,
		CEST = 4,
		CET = 2,
		CLST = -6,
		CLT = -8,
		COT = -10,
		CVT = -2,
		EAT = 6,
		EDT = -8,
		EEST = 6,
		EET = 4,
		EST = -10,
		GMT = 0,
		HKT = 16,
		HST = -20,
		ICT = 14,
		IDT = 6,
		IRST = 9,
		IRT = 7,
		IST = 4,
		YEKT = 10,
		JST = 18,
		KST = 18,
		MDT = -12,
		MMT = 13,
		MSD = 8,
		MSK = 6,
		MST = -14,
		NCT = 22,
		NDT = -5,
		NST = -7,
		NZDT = 26,
		NZST = 24,
		PDT = -14,
		PKT = 10,
		PST = -16,
		SAST = 4,
		SGT = 16,
		UYST = -4,
		UYT = -6,
		VET = -9,
		WAT = 2,
		WDT = 18,
		WET = 0
	}
}
