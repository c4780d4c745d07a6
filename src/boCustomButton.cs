/*
 * Edits the assignment of up to nine custom buttons to numbered slots, plus a separate button in
 * slot 0 turned on or off by ButtonManager. Load must run first: it takes the list of buttons that
 * can be chosen, reads the stored button records, and reads the slot-to-ID map under
 * PosCustomButton.KEY. From these it fills _numbers with each slot's button ID and _errors with
 * flags for slots that are inconsistent. The ButtonNumber setters then edit _numbers. Post turns
 * the result into added, modified or removed records, writes the encoded slot map back, and resets
 * shared storage.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.APP.Core;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO {
	public class boCustomButton : boBaseObject<aoCustomButton> {
		
		#region string Utils		

		public readonly ContextHelper CH;

		public boCustomButton(IBusinessContext ctx)
			: base(ctx) {
            CH = new ContextHelper(Context);
			_dors = new List<dorCustomButton>();
			_buttons = new List<RmsCustomButton>();
			_slots = new datPosCustomButton();

			// Index i in both arrays stands for slot i + 1. Slot 0 is tracked only through
			// _adminButton.
			_numbers = new int[MaxButtons];
			_errors = new bool[MaxButtons];
		}
		#endregion

		#region Constants

		/// <summary>
		/// Sets the length of _numbers and _errors and the highest slot that Command accepts.
		/// </summary>
		private const int MaxButtons = 9;
		private const string SysCommand = "RRRMSAddIn.buttonNumber";

		#endregion

		#region Public Access

		public IEnumerable<RmsCustomButton> Buttons {
			get { return _buttons; }
		}

		public void Load(List<RmsCustomButton> buttons, string adminTitle, byte[] adminImage) {
			_buttons.Clear();
			_buttons.AddRange(buttons);
			_dors.Clear();
			// Replaces the cached records with a fresh read. The cast expects BaseGet to return a
			// dorCustomButton array.
			_dors.AddRange((dorCustomButton[])BaseGet(null, null));
			_slots.Clear();
			// If no stored map is found, _slots stays empty, so every slot that has a record is
			// flagged as an error below.
			recSysAppData rec = new boSysAppData(Context).Get(PosCustomButton.KEY);
			if (rec != null)
				_slots.Decode(rec.Text);

			// The slot 0 button counts as on whenever a record with the slot 0 command exists.
			_adminButton = GetDorCustomButton(0) != null;
			_adminTitle = adminTitle;
			_adminIcon = adminImage;

			// Each slot is resolved as follows. With no record, the slot gets 0 and no error. A
			// record with no mapped ID, or with an ID missing from the buttons list, gets 0 and an
			// error. Otherwise the slot keeps the ID and is flagged only if the caption differs
			// from the title, ignoring case. For example, caption "Sale" against title "SALE" is
			// fine, but "Promo" raises the flag.
			for (int i = 0; i < _numbers.Length; ++i) {
				_numbers[i] = 0;
				_errors[i] = false;
				dorCustomButton dor = GetDorCustomButton(i + 1);
				if (dor == null)
					continue;
				int buttonId = _slots[i + 1];
				if (buttonId <= 0) {
					_errors[i] = true;
					continue;
				}
				RmsCustomButton cb = GetCustomButton(buttonId);

				if (cb == null) {
					_errors[i] = true;
					continue;
				}
				_numbers[i] = buttonId;
				_errors[i] = (String.Compare(dor.Caption, cb.Title, true) != 0);
			}
		}

		/// <summary>
		/// _slots is rebuilt from scratch so that emptied slots drop out of the stored data.
		/// </summary>
		public void Post() {
			_slots.Clear();

			// Administration Button
			if (_adminButton) {
				// The slot 0 record reuses the title and image passed to Load.
				SetDorCustomButton(0, _adminTitle, _adminIcon);
			}
			else {
				RemoveDorCustomButton(0);
			}

			// A slot keeps its record and its map entry only if its ID is still in the buttons
			// list. Otherwise its record is marked for removal and the slot is left out of the
			// rebuilt map.
			for (int i = 0; i < _numbers.Length; ++i) {
				RmsCustomButton cb;
				if (_numbers[i] > 0)
					cb = GetCustomButton(_numbers[i]);
				else
					cb = null;

				if (cb != null) {
					SetDorCustomButton(i + 1, cb.Title, cb.Image);
					_slots[i + 1] = cb.ID;
				}
				else {
					RemoveDorCustomButton(i + 1);
				}
			}

			// Only records that report changes are posted, and BasePost is skipped when none do.
			// The slot map is written in every case.
			List<dorCustomButton> updDors = new List<dorCustomButton>();
			foreach (dorCustomButton dor in _dors) {
				if (dor.HasChanges())
					updDors.Add(dor);
			}
			if (updDors.Count > 0)
				BasePost(updDors.ToArray(), null, null);

			recSysAppData rec = new recSysAppData(_slots.Encode());
			new boSysAppData(Context).Update(PosCustomButton.KEY, rec);

			// Reset Shared Storage to force re-load
			Context.Storage.Reset(PosCustomButton.KEY);
		}

		public bool ButtonManager {
			get { return _adminButton; }
			set {
				_adminButton = value;
				// Marks the object as changed. Post applies the flag to the slot 0 record.
				RegisterChange(null);
			}
		}

		#region Button Select

		/// <summary>
		/// ButtonNumber1 to ButtonNumber9 map to indices 0 to 8, which are slots 1 to 9.
		/// </summary>
		public int ButtonNumber1 {
			get { return _numbers[0]; }
			set { SetButtonNumber(0, value); }
		}

		public int ButtonNumber2 {
			get { return _numbers[1]; }
			set { SetButtonNumber(1, value); }
		}

		public int ButtonNumber3 {
			get { return _numbers[2]; }
			set { SetButtonNumber(2, value); }
		}

		public int ButtonNumber4 {
			get { return _numbers[3]; }
			set { SetButtonNumber(3, value); }
		}

		public int ButtonNumber5 {
			get { return _numbers[4]; }
			set { SetButtonNumber(4, value); }
		}

		public int ButtonNumber6 {
			get { return _numbers[5]; }
			set { SetButtonNumber(5, value); }
		}

		public int ButtonNumber7 {
			get { return _numbers[6]; }
			set { SetButtonNumber(6, value); }
		}

		public int ButtonNumber8 {
			get { return _numbers[7]; }
			set { SetButtonNumber(7, value); }
		}

		public int ButtonNumber9 {
			get { return _numbers[8]; }
			set { SetButtonNumber(8, value); }
		}

		/// <summary>
		/// A positive value must match a loaded button; otherwise ValidationException is thrown and
		/// nothing changes. Because IDs stay unique across slots, assigning one clears any other
		/// slot that holds it. For example, if slot 2 holds ID 5, setting ButtonNumber4 = 5 makes
		/// ButtonNumber2 return 0. A value of 0 or below clears the slot.
		/// </summary>
		private void SetButtonNumber(int index, int value) {
			if (value > 0) {
				if (GetCustomButton(value) == null)
					throw new ValidationException(ResAppText.ValueInvalid());
				_numbers[index] = value;
				for (int i = 0; i < _numbers.Length; ++i) {
					if (i != index && _numbers[i] == _numbers[index]) {
						_numbers[i] = 0;
						_errors[i] = false;
					}
				}
			}
			else
				_numbers[index] = 0;
			_errors[index] = false;
			RegisterChange(null);
		}

		#endregion

		#region Button Error

		/// <summary>
		/// These flags are read-only. Load sets them and SetButtonNumber clears them.
		/// </summary>
		public bool ButtonError1 {
			get { return _errors[0]; }
		}

		public bool ButtonError2 {
			get { return _errors[1]; }
		}

		public bool ButtonError3 {
			get { return _errors[2]; }
		}

		public bool ButtonError4 {
			get { return _errors[3]; }
		}

		public bool ButtonError5 {
			get { return _errors[4]; }
		}

		public bool ButtonError6 {
			get { return _errors[5]; }
		}

		public bool ButtonError7 {
			get { return _errors[6]; }
		}

		public bool ButtonError8 {
			get { return _errors[7]; }
		}

		public bool ButtonError9 {
			get { return _errors[8]; }
		}

		#endregion

		#endregion

		#region Private Methods

		/// <summary>
		/// An existing record for the slot is overwritten in place and marked Modified. Otherwise a
		/// new record marked Added gets the next free Number and is appended to _dors, so later
		/// lookups find it.
		/// </summary>
		private void SetDorCustomButton(int slot, string title, byte[] picture) {
			dorCustomButton dor = GetDorCustomButton(slot);
			if (dor != null) {
				dor.RecState = DataRecState.Modified;
				dor.Command = Command(slot);
				dor.Caption = title;
				dor.Style = 7;
				dor.Picture = picture;
			}
			else {
				dor = new dorCustomButton();
				dor.RecState = DataRecState.Added;
				dor.Command = Command(slot);
				dor.Number = GetNextNumber();
				dor.Caption = title;
				dor.Style = 7;
				dor.Picture = picture;
				_dors.Add(dor);
			}
		}

		/// <summary>
		/// Only changes the state. The record stays in _dors, and a slot with no record is left
		/// alone.
		/// </summary>
		private void RemoveDorCustomButton(int slot) {
			dorCustomButton dor = GetDorCustomButton(slot);
			if (dor != null)
				dor.RecState = DataRecState.Remove;
		}

		/// <summary>
		/// Finds a slot's record by its command string and returns the first match, or null.
		/// </summary>
		private dorCustomButton GetDorCustomButton(int slot) {
			string command = Command(slot);
			foreach (dorCustomButton dor in _dors) {
				if (dor.Command == command)
					return dor;
			}
			return null;
		}

		/// <summary>
		/// The slot number is appended to SysCommand, so slot 3 gives "RRRMSAddIn.buttonNumber3".
		/// The assert limits slots to 0 through MaxButtons.
		/// </summary>
		private string Command(int slot) {
			Trace.Assert(slot >= 0 && slot <= MaxButtons);
			return SysCommand + slot;
		}

		/// <summary>
		/// Returns one more than the largest Number in _dors, including records marked for removal.
		/// Numbers 1, 2 and 4 give 5, and an empty list gives 1.
		/// </summary>
		private int GetNextNumber() {
			int max = 0;
			foreach (dorCustomButton dor in _dors) {
				if (dor.Number > max)
					max = dor.Number;
			}
			return max + 1;
		}

		/// <summary>
		/// Searches only the list given to Load, so before Load every ID is unknown.
		/// </summary>
		private RmsCustomButton GetCustomButton(int id) {
			foreach (RmsCustomButton cb in _buttons)
				if (cb.ID == id)
					return cb;
			return null;
		}

		#endregion

		#region Fields

		private bool _adminButton = false;
		private string _adminTitle;
		private byte[] _adminIcon;
		private List<dorCustomButton> _dors;
		private List<RmsCustomButton> _buttons;
		private datPosCustomButton _slots;

		/// <summary>
		/// Parallel arrays, one entry per slot from 1 to MaxButtons.
		/// </summary>
		private int[] _numbers;
		private bool[] _errors;

		#endregion

	}
}
