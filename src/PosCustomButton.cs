using System;
using System.Linq;
using System.Text;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.DB;
using R = MELDADEX.RMS.Common.ResRmsText;

namespace MELDADEX.RMS.BO
{
	[Number(951000011)]
	public class PosCustomButton : bdoBase
	{
		/// <summary>
		/// Same number as the Number attribute. It is the key read from boSysAppData in Load.
		/// </summary>
		public const int KEY = 951000011;

		private datPosCustomButton m_Value;

		public PosCustomButton(IBusinessContext ctx) : base(ctx)
		{
			m_Value = new datPosCustomButton();
		}

		/// <summary>
		/// One-based indexer passed straight to the value object. Out-of-range reads give zero and
		/// writes are ignored.
		/// </summary>
		public int this[int index]
		{
			get { return m_Value[index]; }
			set { m_Value[index] = value; }
		}

		public override void Load()
		{
			boSysAppData bo = new boSysAppData(Context);
			recSysAppData rec = bo.Get(KEY);
			// With no stored record, every button keeps its current value, which is zero on a new
			// instance.
			if (rec == null) return; 
			m_Value.Decode(rec.Text);
		}
	}

	/// <summary>
	/// Represents an in-memory strong type value object holding the special button functions
	/// of the point of sale. For more information about how the value is stored as text,
	/// see <see cref="Decode"/> and <see cref="Encode"/> methods.
	/// </summary>
	public class datPosCustomButton
	{
		/// <summary>
		/// Fixed at nine. Encode always writes nine values, and Decode reads at most nine.
		/// </summary>
		const int _BUTTON_COUNTS = 9;
		int[] m_Buttons = new int[_BUTTON_COUNTS];

		/// <summary>
		/// Initializes an instance of the <see cref="datPosCustomButton"/> class.
		/// </summary>
		public datPosCustomButton()
		{
		}

		/// <summary>
		/// Clears all buttons, have no special button function.
		/// </summary>
		public void Clear()
		{
			for (int i = 0; i < m_Buttons.Length; i++) m_Buttons[i] = 0;
		}

		/// <summary>
		/// Decode the special buttons from text.
		/// </summary>
		/// <param name="text">
		/// The <see cref="string"/> containning a full information about special buttons.
		/// </param>
		public void Decode(string text)
		{
			// Decode does not clear first. Empty, unparsable or absent items leave that button
			// unchanged. For example, "5;;x;7" sets button 1 to 5 and button 4 to 7, and leaves
			// buttons 2 and 3 as they were. Items after the ninth are ignored.
			if (string.IsNullOrEmpty(text)) return;

			string[] items = text.Split(';');
			if (items == null) return;

			for (int i = 0; i < m_Buttons.Length && i < items.Length; i++)
			{
				string item = items[i];
				if (string.IsNullOrEmpty(item)) continue;

				int number;
				if (!Int32.TryParse(item, out number)) continue;

				m_Buttons[i] = number;
			}
		}

		/// <summary>
		/// Encodes the buttons to be stored in the database.
		/// </summary>
		/// <returns>The buttons as a semicolon-separated <see cref="string"/>.</returns>
		public string Encode()
		{
			// Writes all nine values, zeros included. For example, only button 1 set to 5 gives
			// "5;0;0;0;0;0;0;0;0".
			StringBuilder text = new StringBuilder();

			for (int i = 0; i < m_Buttons.Length; i++)
			{
				if (i > 0) text.Append(";");
				text.AppendFormat("{0}", m_Buttons[i]);
			}
			return text.ToString();
		}

		/// <summary>
		/// Gets or sets a special button functions defined at given index,
		/// where one indicates Special Key 1, and so on.
		/// </summary>
		/// <param name="index">The one-based index of the special button.</param>
		/// <returns>The button function, or zero when the index is out of range.</returns>
		public int this[int index]
		{
			get
			{
				// Index 1 maps to slot 0. Indexes below 1 or above 9 read as zero and are ignored
				// on write, with no exception.
				if (index <= 0) return 0;
				if (index > m_Buttons.Length) return 0;
				return m_Buttons[index - 1];
			}
			set
			{
				if (index <= 0) return;
				if (index > m_Buttons.Length) return;
				m_Buttons[index - 1] = value;
			}
		}
	}
}
