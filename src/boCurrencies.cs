/*
 * Serves single currency records. Every read goes through GetRecord with an encoded key and a mode
 * string, and the result is wrapped as a read-only borCurrencies or an editable borCurrenciesEdit.
 * Resync re-reads by the record's own ID and mode, then reloads the record in place. Update,
 * delete and extract go straight to the base core methods.
 */
using System.Xml.Serialization;
using MELDADEX.APP.Common;
using MELDADEX.APP.BO;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
  public class boCurrencies : boBaseRecord<borCurrenciesEdit, dorCurrencies, aoCurrencies>
  {
	  public readonly ContextHelper CH;
	  public boCurrencies(IBusinessContext ctx)
	    : base(ctx)
	  {
		  CH = new ContextHelper(Context);
	  }

	    public override bool AccessOK(AccessTokenType access)
	    {
		    // Grants every access type with no check.
		    return true;
	    }

	  public borCurrencies Get(int ID, borCurrenciesViewMode mode)
	  {
		  doaCurrencies doa = (doaCurrencies)GetRecord(
		    ParamEncoder.EncodeKey(ID), 
		    EncodeMode(mode));

		  return ToRecord(doa, mode);
	  }

	  public borCurrencies Get(string key, bool exact, borCurrenciesViewMode mode)
	  {
		  doaCurrencies doa = (doaCurrencies)GetRecord(
		    ParamEncoder.EncodeKey(key, exact), 
		    EncodeMode(mode));

		  return ToRecord(doa, mode);
	  }

	  internal borCurrencies ToRecord(doaCurrencies doa, borCurrenciesViewMode mode)
	  {
		    // A missing result or an empty REC yields null, not an exception, so callers must test
		    // for null.
		    return (doa == null || doa.REC == null) ? null : 
		      new borCurrencies(this, doa, mode);
	  }

	  public borCurrenciesEdit Init()
	  {
		  return new borCurrenciesEdit(this);
	  }

	  public borCurrenciesEdit Copy(int ID, borCurrenciesEditMode mode)
	  {
		  // Copy loads the existing record first. A missing ID therefore returns null before Reset
		  // runs.
		  borCurrenciesEdit record = Edit(ID, mode);

		  if (record == null)
				return record;
		  
		  record.Reset();

		  return record;
	  }

	  public borCurrenciesEdit Edit(int ID, borCurrenciesEditMode mode)
	  {
		  doaCurrencies doa = (doaCurrencies)GetRecord(ParamEncoder.EncodeKey(ID), 
		    EncodeMode(mode));

		    return (doa == null || doa.REC == null) ? null : 
		      new borCurrenciesEdit(this, doa, mode);
	  }

	  internal bool ResyncRecord(borCurrencies obj)
	  {
		  doaCurrencies doa = (doaCurrencies)GetRecord(
		    ParamEncoder.EncodeKey(obj.ID), 
		    EncodeMode(obj.Mode));

		  if (doa == null || doa.REC == null)
		    return false;

		  obj.Initialise(doa);

		  return true;
	  }

	  internal bool ResyncRecord(borCurrenciesEdit obj)
	  {
		  // The edit resync returns false without reading when ValidateResync rejects the object.
		  if (!ValidateResync(obj))
		    return false;

		  doaCurrencies doa = (doaCurrencies)GetRecord(
		    ParamEncoder.EncodeKey(obj.ID), 
		    EncodeMode(obj.Mode));

		  if (doa == null || doa.REC == null)
		    return false;

		  obj.Initialise(doa);

		  return true;
	  }

	  internal void UpdateRecord(borCurrenciesEdit rec)
	  {
		  UpdateCore(rec);
	  }

	  internal void DeleteRecord(borCurrenciesEdit rec)
	  {
		  DeleteCore(rec);
	  }

	  internal doaCurrencies ExtractRecord(borCurrenciesEdit rec)
	  {
		  return (doaCurrencies)ExtractCore(rec, true, null);
	  }

	  /// <summary>
	  /// The mode param is "V", with "F" appended in Full mode, giving "VF".
	  /// </summary>
	  private string EncodeMode(borCurrenciesViewMode mode)
	  {
		  string param = "V";
		  
		  if (mode == borCurrenciesViewMode.Full)
		    param += "F";

		  return param;
	  }

	  private string EncodeMode(borCurrenciesEditMode mode)
	  {
		  // Edit reads send "E", or "EF" in Full mode, which keeps them apart from the "V"/"VF"
		  // view strings.
		  string param = "E";

		  if (mode == borCurrenciesEditMode.Full)
		    param += "F";

		  return param;
	  }
  }
}
