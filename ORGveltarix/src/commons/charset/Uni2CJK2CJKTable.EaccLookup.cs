namespace org.veltarix.commons.charset
{
	/// <summary>
	/// CJK variant lookup. EACC keeps the variants of an ideograph (simplified forms, other
	/// variants) in other planes under the same second and third byte as the standard form in
	/// plane 0x21; a variant maps to that standard form.
	/// </summary>
	internal sealed partial class Uni2CJK2CJKTable
	{
		/// <summary>The standard form of c, or 0 when c is no EACC variant or the standard form has no Unicode character.</summary>
		internal static int convert(char c)
		{
			int code = eacc.convert(c);
			if (code == 0 || code >> 16 == 0x21)
			{
				return 0;
			}
			return global::ORG.veltarix.LocalCharConverter.EaccTables.toUnicode(0x210000 | (code & 0xFFFF));
		}

		private static readonly global::ORG.veltarix.LocalCharConverter.EaccTables eacc = new global::ORG.veltarix.LocalCharConverter.EaccTables();
	}
}
