/*
 * Holds one popup message in ten language fields and returns the one picked by
 * ShareClass.languageNow.
 */
using System;

namespace Server.Data
{
	/*
	 * 提示弹框Bean
	 */
	[Serializable]
	public class PopupitemBean
	{
		public String US;
		public String DE;
		public String FR;
		public String IT;
		public String ES;
		public String DK;
		public String NL;
		public String PT;
		public String PL;
		public String SE;

		public PopupitemBean ()
		{

		}

		/// <summary>
		/// Maps languageNow 0 to 9 onto a field, for example 5 gives NL and 6 gives DK; any other
		/// value falls back to US.
		/// </summary>
		public String getValue ()
		{
			switch (ShareClass.languageNow) {
			case 0:
				return US;
			case 1:
				return DE;
			case 2:
				return FR;
			case 3:
				return IT;
			case 4:
				return ES;
			case 5:
				return NL;
			case 6:
				return DK;
			case 7:
				return PT;
			case 8:
				return PL;
			case 9:
				return SE;
			}
			return US;
		}
	}
}
