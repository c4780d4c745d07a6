/*
 * Wraps one item record (REC, a dorItem) as an editable business object. Most properties read
 * straight from the record, and each setter writes the record, registers the change by property
 * name and, where displayed values depend on it, raises NotifyChanges for those names. Related
 * records can be set by numeric ID or by code. Both paths resolve the value through CH (its
 * Dictionary for departments, categories, taxes, quantity discounts and schedules, or a Get call
 * for suppliers, messages and items) and throw a ValidationException when nothing acceptable is
 * found. Both then go through one Set helper that keeps the ID, the code and any cached row in
 * step. Six lookup rows are cached in fields: the Set helpers fill them, private Lookup getters
 * reload them by ID when empty, and RecordBuild drops any whose ID no longer matches the record.
 */
using System;
using System.ComponentModel;
using MELDADEX.APP.BO;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.DB;
using MELDADEX.APP.Common;
using MELDADEX.APP.Core;
using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.APP.DB;

namespace MELDADEX.RMS.BO
{

	public abstract class borItemEditBase : borBase<dorItem>, borItemBase, ILookupable, IRecord
	{

		#region Declarations
		/// <summary>
		/// Cached lookup rows for the six dictionary-backed relations. Each one is set by its Set
		/// helper when the relation is assigned, and reloaded from CH.Dictionary by the matching
		/// Lookup getter while it is null. RecordBuild clears it when the record's ID no longer
		/// matches, so the Code and Name getters read the cached row between changes.
		/// </summary>
		private lorDepartment loDepartment = null;
		private lorCategory loCategory = null;
		private lorItemTax loItemTax = null;
		private lorQuantityDiscount loQuantityDiscount = null;
		private lorSchedule loSaleSchedule = null;
		private lorSchedule loBlockSalesSchedule = null;
		#endregion

		/// <summary>
		/// Supplied by the subclass. The validating setters use CH.Dictionary for lookups,
		/// CH.Context to fetch suppliers, messages and items, and CH.Settings for rounding digits,
		/// so it must be usable before any of those setters runs.
		/// </summary>
		protected abstract ContextHelper CH { get; }

		#region Methods

		/// <summary>
		/// Uses Math.Round's default midpoint rule, which rounds halves to the even digit: 2.345 at
		/// 2 decimals gives 2.34, and 2.355 gives 2.36. Every price and cost setter here passes
		/// through this method, so an override changes rounding for all of them at once.
		/// </summary>
		protected virtual decimal RoundAmount(decimal value, byte decimals)
		{
			return Math.Round(value, decimals);
		}

		#endregion

		#region Implementation ILookupable

		/// <summary>
		/// The ILookupable pair is the item lookup code and the description, the same values that
		/// ItemLookupCode and Description return.
		/// </summary>
		public string LookupCode
		{
			get { return REC.ItemLookupCode; }
		}

		public string LookupName
		{
			get { return REC.Description; }
		}

		#endregion

		#region Implementation borItemBase

		/// <summary>
		/// Resets any cached lookup objects if they're no longer consistent
		/// with the actual related record objects.
		/// </summary>
		protected override void RecordBuild()
		{
			// department
			if (loDepartment != null)
			{
				// The cache is kept only while it points at the same non-zero ID as the record.
				// Otherwise it is dropped and the DepartmentLookup getter reloads it on next use.
				if (REC.DepartmentID != 0 && REC.DepartmentID == loDepartment.ID)
				{
					// consistent: do nothing
				}
				else
				{
					// inconsistent: reset
					loDepartment = null;
				}
			}

			// category
			if (loCategory != null)
			{
				// A zero ID drops the cache as well as a different one. For a zero ID the Code and
				// Name getters return empty or null without touching the cache, so no stale row is
				// kept for a cleared relation.
				if (REC.CategoryID == 0 || REC.CategoryID != loCategory.ID)
				{
					loCategory = null;
				}
			}

			// item tax
			if (loItemTax != null)
			{
				if (REC.TaxID == 0 || REC.TaxID != loItemTax.ID)
				{
					loItemTax = null;
				}
			}

			// quantity discount
			if (loQuantityDiscount != null)
			{
				if (REC.QuantityDiscountID == 0 || REC.QuantityDiscountID != loQuantityDiscount.ID)
				{
					loQuantityDiscount = null;
				}
			}

			// sale schedule
			if (loSaleSchedule != null)
			{
				if (REC.SaleScheduleID == 0 || REC.SaleScheduleID != loSaleSchedule.ID)
				{
					loSaleSchedule = null;
				}
			}

			// block-sales schedule
			if (loBlockSalesSchedule != null)
			{
				if (REC.BlockSalesScheduleID == 0 || REC.BlockSalesScheduleID != loBlockSalesSchedule.ID)
				{
					loBlockSalesSchedule = null;
				}
			}

		}

		public override Int32 ID
		{
			get { return REC.ID; }
		}

		public Int32 HQID
		{
			get { return REC.HQID; }
		}

		public DateTime LastUpdated
		{
			get { return REC.LastUpdated; }
		}

		/// <summary>
		/// The setter accepts any value, including blank. An empty code is rejected only later, by
		/// RecordBeforeUpdate, and only for records that are not in the Added state.
		/// </summary>
		public string ItemLookupCode
		{
			get { return REC.ItemLookupCode; }
			set
			{
				REC.ItemLookupCode = value;
				RegisterChange(1, "ItemLookupCode");
			}
		}

		public string Description
		{
			get { return REC.Description; }
			set
			{
				REC.Description = value;
				RegisterChange("Description");
			}
		}

		public string SubDescription1
		{
			get { return REC.SubDescription1; }
			set
			{
				REC.SubDescription1 = value;
				RegisterChange("SubDescription1");
			}
		}

		public string SubDescription2
		{
			get { return REC.SubDescription2; }
			set
			{
				REC.SubDescription2 = value;
				RegisterChange("SubDescription2");
			}
		}

		public string SubDescription3
		{
			get { return REC.SubDescription3; }
			set
			{
				REC.SubDescription3 = value;
				RegisterChange("SubDescription3");
			}
		}

		public string BinLocation
		{
			get { return REC.BinLocation; }
			set
			{
				REC.BinLocation = value;
				RegisterChange("BinLocation");
			}
		}

		/// <summary>
		/// Setting the type also resets SerialNumberCount to the one value allowed for the new
		/// type: 1 for the two serialized types, 0 for any other. It writes REC directly, bypassing
		/// the SerialNumberCount setter's range check. A count of 3 on a serialized item therefore
		/// drops back to 1 even when the same type is assigned again.
		/// </summary>
		public MELDADEX.APP.Core.Shared.Contracts.ItemType ItemType
		{
			get { return REC.ItemType; }
			set
			{
				REC.ItemType = value;
				switch (REC.ItemType)
				{
					case MELDADEX.APP.Core.Shared.Contracts.ItemType.Serialized:
					case ItemType.Serialized_trusted:
						REC.SerialNumberCount = 1;
						break;
					default:
						REC.SerialNumberCount = 0;
						break;
				}
				// The new count is only announced here; the change itself is registered under
				// ItemType alone.
				NotifyChanges("SerialNumberCount");
				RegisterChange("ItemType");
			}
		}

		public bool Inactive
		{
			get { return REC.Inactive; }
			set
			{
				REC.Inactive = value;
				RegisterChange("Inactive");
			}
		}

		public string ExtendedDescription
		{
			get { return REC.ExtendedDescription; }
			set
			{
				REC.ExtendedDescription = value;
				RegisterChange("ExtendedDescription");
			}
		}

		public string UnitOfMeasure
		{
			get { return REC.UnitOfMeasure; }
			set
			{
				REC.UnitOfMeasure = value;
				RegisterChange("UnitOfMeasure");
			}
		}

		public byte BarcodeFormat
		{
			get { return REC.BarcodeFormat; }
			set
			{
				REC.BarcodeFormat = value;
				RegisterChange("BarcodeFormat");
			}
		}

		/// <summary>
		/// Keeps the count paired with ItemType. For the serialized types it accepts 1 to 3, so 2
		/// passes while 0 or 4 throw; for any other type only 0 is accepted. The check reads the
		/// current REC.ItemType, so set ItemType first when changing both.
		/// </summary>
		public byte SerialNumberCount
		{
			get { return REC.SerialNumberCount; }
			set
			{
				if (REC.ItemType == MELDADEX.APP.Core.Shared.Contracts.ItemType.Serialized || REC.ItemType == ItemType.Serialized_trusted)
				{
					if (value < 1 || value > 3)
					{
						throw (new ValidationException(ResAppText.ValueInvalid()));
					}
				}
				else if (value != 0)
				{
					throw (new ValidationException(ResAppText.ValueInvalid()));
				}
				REC.SerialNumberCount = value;
				RegisterChange("SerialNumberCount");
			}
		}

		/// <summary>
		/// Zero clears the department. A non-zero ID must resolve in CH.Dictionary.Departments to a
		/// row whose IsValid is true, otherwise the setter throws before the record is touched.
		/// </summary>
		public Int32 DepartmentID
		{
			get { return REC.DepartmentID; }
			set
			{
				lorDepartment lo = null;
				if (value != 0)
				{
					lo = CH.Dictionary.Departments[value];
					if (lo == null || !lo.IsValid)
					{
						throw (new ValidationException(ResAppText.ValueInvalid(rhDepartment.TableName, rhSysRecord.Field.ID, value)));
					}
				}
				// The category is cleared on every department assignment, including one that
				// repeats the current department, so set CategoryID after DepartmentID.
				SetDepartment(lo);
				SetCategory(null);
				RegisterChange("DepartmentID");
			}
		}

		public string DepartmentCode
		{
			// Gives an empty string when no department is set, otherwise the code of the cached or
			// reloaded row.
			get { return REC.DepartmentID == 0 ? String.Empty : DepartmentLookup.Code; }
			set
			{
				// Null or empty clears the department. The change is registered as DepartmentID,
				// so both setters report one field name.
				lorDepartment lo = null;
				if (!String.IsNullOrEmpty(value))
				{
					lo = CH.Dictionary.Departments[value];
					if (lo == null || !lo.IsValid)
					{
						throw (new ValidationException(ResAppText.ValueInvalid(rhDepartment.TableName, rhDepartment.Field.Code, value)));
					}
				}
				SetDepartment(lo);
				SetCategory(null);
				RegisterChange("DepartmentID");
			}
		}

		public string DepartmentName
		{
			// Gives null rather than an empty string when no department is set, unlike
			// DepartmentCode.
			get { return REC.DepartmentID == 0 ? null : DepartmentLookup.Name; }
		}

		/// <summary>
		/// Reloads by REC.DepartmentID only while the cache is null. The public getters check for a
		/// zero ID first, so they never ask it to load ID zero.
		/// </summary>
		private lorDepartment DepartmentLookup
		{
			get
			{
				if (loDepartment == null)
				{
					// reload
					loDepartment = CH.Dictionary.Departments[REC.DepartmentID];
				}
				return loDepartment;
			}
		}

		/// <summary>
		/// The only place where loDepartment and REC.DepartmentID are written together: null stores
		/// ID 0. It raises the code and name notifications but does not register a change, which is
		/// left to the calling setter.
		/// </summary>
		private void SetDepartment(lorDepartment value)
		{
			loDepartment = value;
			REC.DepartmentID = value == null ? 0 : value.ID;
			NotifyChanges("DepartmentCode", "DepartmentName");
		}

		/// <summary>
		/// Follows the DepartmentID pattern against CH.Dictionary.Categories, but assigning a
		/// category leaves the department as it is.
		/// </summary>
		public Int32 CategoryID
		{
			get { return REC.CategoryID; }
			set
			{
				lorCategory lo = null;
				if (value != 0)
				{
					lo = CH.Dictionary.Categories[value];
					if (lo == null || !lo.IsValid)
					{
						throw (new ValidationException(ResAppText.ValueInvalid(rhCategory.TableName, rhSysRecord.Field.ID, value)));
					}
				}
				SetCategory(lo);
				RegisterChange("CategoryID");
			}
		}

		public string CategoryCode
		{
			get { return REC.CategoryID == 0 ? String.Empty : CategoryLookup.Code; }
			set
			{
				lorCategory lo = null;
				if (!String.IsNullOrEmpty(value))
				{
					lo = CH.Dictionary.Categories[value];
					if (lo == null || !lo.IsValid)
					{
						throw (new ValidationException(ResAppText.ValueInvalid(rhCategory.TableName, rhCategory.Field.Code, value)));
					}
				}
				SetCategory(lo);
				RegisterChange("CategoryID");
			}
		}

		public string CategoryName
		{
			get { return REC.CategoryID == 0 ? null : CategoryLookup.Name; }
		}

		private lorCategory CategoryLookup
		{
			get
			{
				if (loCategory == null)
				{
					// reload
					loCategory = CH.Dictionary.Categories[REC.CategoryID];
				}
				return loCategory;
			}
		}

		/// <summary>
		/// Stores ID 0 for null and keeps loCategory equal to the row that was assigned.
		/// </summary>
		private void SetCategory(lorCategory value)
		{
			loCategory = value;
			REC.CategoryID = value == null ? 0 : value.ID;
			NotifyChanges("CategoryCode", "CategoryName");
		}

		/// <summary>
		/// Resolves through CH.Dictionary.ItemTaxes. Zero clears the tax, and an unknown or invalid
		/// ID throws.
		/// </summary>
		public Int32 TaxID
		{
			get { return REC.TaxID; }
			set
			{
				lorItemTax lo = null;
				if (value != 0)
				{
					lo = CH.Dictionary.ItemTaxes[value];
					if (lo == null || !lo.IsValid)
					{
						throw (new ValidationException(ResAppText.ValueInvalid(rhItemTax.TableName, rhSysRecord.Field.ID, value)));
					}
				}
				SetItemTax(lo);
				RegisterChange("TaxID");
			}
		}

		public string TaxCode
		{
			get { return REC.TaxID == 0 ? String.Empty : ItemTaxLookup.Code; }
			set
			{
				lorItemTax lo = null;
				if (!String.IsNullOrEmpty(value))
				{
					lo = CH.Dictionary.ItemTaxes[value];
					if (lo == null || !lo.IsValid)
					{
						throw (new ValidationException(ResAppText.ValueInvalid(rhItemTax.TableName, rhItemTax.Field.Code, value)));
					}
				}
				SetItemTax(lo);
				RegisterChange("TaxID");
			}
		}

		public string TaxName
		{
			get { return REC.TaxID == 0 ? null : ItemTaxLookup.Name; }
		}

		private lorItemTax ItemTaxLookup
		{
			get
			{
				if (loItemTax == null)
				{
					// reload
					loItemTax = CH.Dictionary.ItemTaxes[REC.TaxID];
				}
				return loItemTax;
			}
		}

		private void SetItemTax(lorItemTax value)
		{
			loItemTax = value;
			REC.TaxID = value == null ? 0 : value.ID;
			NotifyChanges("TaxCode", "TaxName");
		}

		/// <summary>
		/// Read-only here: no setter changes it, and assigning TaxID does not update it.
		/// </summary>
		public bool Taxable
		{
			get { return REC.Taxable; }
		}

		/// <summary>
		/// Resolves through CH.Dictionary.QuantityDiscounts using the same zero-clears and
		/// invalid-throws rule as the other dictionary relations.
		/// </summary>
		public Int32 QuantityDiscountID
		{
			get { return REC.QuantityDiscountID; }
			set
			{
				lorQuantityDiscount lo = null;
				if (value != 0)
				{
					lo = CH.Dictionary.QuantityDiscounts[value];
					if (lo == null || !lo.IsValid)
					{
						throw (new ValidationException(ResAppText.ValueInvalid(rhQuantityDiscount.TableName, rhSysRecord.Field.ID, value)));
					}
				}
				SetQuantityDiscount(lo);
				RegisterChange("QuantityDiscountID");
			}
		}

		public string QuantityDiscountCode
		{
			get { return REC.QuantityDiscountID == 0 ? String.Empty : QuantityDiscountLookup.Code; }
			set
			{
				lorQuantityDiscount lo = null;
				if (!String.IsNullOrEmpty(value))
				{
					lo = CH.Dictionary.QuantityDiscounts[value];
					if (lo == null || !lo.IsValid)
					{
						throw (new ValidationException(ResAppText.ValueInvalid(rhQuantityDiscount.TableName, rhQuantityDiscount.Field.Description, value)));
					}
				}
				SetQuantityDiscount(lo);
				RegisterChange("QuantityDiscountID");
			}
		}

		public string QuantityDiscountName
		{
			get { return REC.QuantityDiscountID == 0 ? null : QuantityDiscountLookup.Name; }
		}

		private lorQuantityDiscount QuantityDiscountLookup
		{
			get
			{
				if (loQuantityDiscount == null)
				{
					// reload
					loQuantityDiscount = CH.Dictionary.QuantityDiscounts[REC.QuantityDiscountID];
				}
				return loQuantityDiscount;
			}
		}

		private void SetQuantityDiscount(lorQuantityDiscount value)
		{
			loQuantityDiscount = value;
			REC.QuantityDiscountID = value == null ? 0 : value.ID;
			NotifyChanges("QuantityDiscountCode", "QuantityDiscountName");
		}

		/// <summary>
		/// Suppliers are fetched with borSupplier.Get through CH.Context rather than the
		/// dictionary. Only a null result is rejected, and there is no cached row for this
		/// relation.
		/// </summary>
		public Int32 SupplierID
		{
			get { return REC.SupplierID; }
			set
			{
				borSupplier bo = null;
				if (value != 0)
				{
					bo = borSupplier.Get(CH.Context, value, borSupplierViewMode.Base);
					if (bo == null)
					{
						throw (new ValidationException(ResAppText.ValueInvalid(rhSupplier.TableName, rhSysRecord.Field.ID, value)));
					}
				}
				SetSupplier(bo);
			}
		}

		public string SupplierCode
		{
			get { return REC.SupplierCode; }
			set
			{
				// Assigning the current code returns at once, with no fetch, notification or
				// registered change. SupplierID has no such check and fetches again each time.
				if (REC.SupplierCode == value)
				{
					return;
				}
				borSupplier bo = null;
				if (!String.IsNullOrEmpty(value))
				{
					bo = borSupplier.Get(CH.Context, value, false, borSupplierViewMode.Base);
					if (bo == null)
					{
						throw (new ValidationException(ResAppText.ValueInvalid(rhSupplier.TableName, rhSupplier.Field.Code, value)));
					}
				}
				SetSupplier(bo);
			}
		}

		/// <summary>
		/// Public, so a caller that already holds a supplier can set both the ID and the code
		/// without a second fetch. Null clears the pair to 0 and an empty string.
		/// </summary>
		public void SetSupplier(borSupplierBase supplier)
		{
			if (supplier == null)
			{
				REC.SupplierID = 0;
				REC.SupplierCode = String.Empty;
			}
			else
			{
				REC.SupplierID = supplier.ID;
				REC.SupplierCode = supplier.LookupCode;
			}
			NotifyChanges("SupplierCode");
			RegisterChange(2, "SupplierID");
		}

		/// <summary>
		/// Fetches the message with borItemMessage.Get; zero clears it and a missing message
		/// throws.
		/// </summary>
		public Int32 MessageID
		{
			get { return REC.MessageID; }
			set
			{
				borItemMessage bo = null;
				if (value != 0)
				{
					bo = borItemMessage.Get(CH.Context, value);
					if (bo == null)
					{
						throw (new ValidationException(ResAppText.ValueInvalid(rhItemMessage.TableName, rhSysRecord.Field.ID, value)));
					}
				}
				SetMessage(bo);
			}
		}

		public string MessageCode
		{
			get { return REC.MessageCode; }
			set
			{
				// The same early return as SupplierCode: an unchanged code does nothing.
				if (REC.MessageCode == value)
				{
					return;
				}
				borItemMessage bo = null;
				if (!String.IsNullOrEmpty(value))
				{
					bo = borItemMessage.Get(CH.Context, value, false);
					if (bo == null)
					{
						throw (new ValidationException(ResAppText.ValueInvalid(rhItemMessage.TableName, rhItemMessage.Field.Title, value)));
					}
				}
				SetMessage(bo);
			}
		}

		/// <summary>
		/// Stores the message ID and its LookupCode together, or 0 and an empty string for null,
		/// then registers the change under MessageID.
		/// </summary>
		public void SetMessage(borItemMessageBase message)
		{
			if (message == null)
			{
				REC.MessageID = 0;
				REC.MessageCode = String.Empty;
			}
			else
			{
				REC.MessageID = message.ID;
				REC.MessageCode = message.LookupCode;
			}
			NotifyChanges("MessageCode");
			RegisterChange("MessageID");
		}

		public decimal Price
		{
			get { return REC.Price; }
			set
			{
				// Rounded with the price digits from settings before storing. Profit is notified
				// because it is computed from Price and Cost.
				REC.Price = RoundAmount(value, CH.Settings.General.Rounding.Price);
				NotifyChanges("Profit");
				RegisterChange("Price");
			}
		}

		public decimal PriceA
		{
			get { return REC.PriceA; }
			set
			{
				// PriceA through BuydownPrice all round with the same price digits setting, but
				// notify nothing beyond their own change.
				REC.PriceA = RoundAmount(value, CH.Settings.General.Rounding.Price);
				RegisterChange("PriceA");
			}
		}

		public decimal PriceB
		{
			get { return REC.PriceB; }
			set
			{
				REC.PriceB = RoundAmount(value, CH.Settings.General.Rounding.Price);
				RegisterChange("PriceB");
			}
		}

		public decimal PriceC
		{
			get { return REC.PriceC; }
			set
			{
				REC.PriceC = RoundAmount(value, CH.Settings.General.Rounding.Price);
				RegisterChange("PriceC");
			}
		}

		public decimal PriceLowerBound
		{
			get { return REC.PriceLowerBound; }
			set
			{
				REC.PriceLowerBound = RoundAmount(value, CH.Settings.General.Rounding.Price);
				RegisterChange("PriceLowerBound");
			}
		}

		public decimal PriceUpperBound
		{
			get { return REC.PriceUpperBound; }
			set
			{
				REC.PriceUpperBound = RoundAmount(value, CH.Settings.General.Rounding.Price);
				RegisterChange("PriceUpperBound");
			}
		}

		public decimal MSRP
		{
			get { return REC.MSRP; }
			set
			{
				REC.MSRP = RoundAmount(value, CH.Settings.General.Rounding.Price);
				RegisterChange("MSRP");
			}
		}

		public decimal BuydownPrice
		{
			get { return REC.BuydownPrice; }
			set
			{
				REC.BuydownPrice = RoundAmount(value, CH.Settings.General.Rounding.Price);
				RegisterChange("BuydownPrice");
			}
		}

		public double BuydownQuantity
		{
			get { return REC.BuydownQuantity; }
			set
			{
				// Stored as given, without rounding.
				REC.BuydownQuantity = value;
				RegisterChange("BuydownQuantity");
			}
		}

		public ItemSaleType SaleType
		{
			get { return REC.SaleType; }
			set
			{
				REC.SaleType = value;
				RegisterChange("SaleType");
			}
		}

		public decimal SalePrice
		{
			get { return REC.SalePrice; }
			set
			{
				// Rounded with the price digits like the other prices.
				REC.SalePrice = RoundAmount(value, CH.Settings.General.Rounding.Price);
				RegisterChange("SalePrice");
			}
		}

		public DateTime? SaleStartDate
		{
			get { return REC.SaleStartDate; }
			set
			{
				REC.SaleStartDate = value;
				RegisterChange("SaleStartDate");
			}
		}

		public DateTime? SaleEndDate
		{
			get { return REC.SaleEndDate; }
			set
			{
				REC.SaleEndDate = value;
				RegisterChange("SaleEndDate");
			}
		}

		/// <summary>
		/// Uses CH.Dictionary.Schedules, shared with BlockSalesScheduleID, but keeps its own cache
		/// field, so the two relations can point at different schedules.
		/// </summary>
		public Int32 SaleScheduleID
		{
			get { return REC.SaleScheduleID; }
			set
			{
				lorSchedule lo = null;
				if (value != 0)
				{
					lo = CH.Dictionary.Schedules[value];
					if (lo == null || !lo.IsValid)
					{
						throw (new ValidationException(ResAppText.ValueInvalid(rhSchedule.TableName, rhSysRecord.Field.ID, value)));
					}
				}
				SetSaleSchedule(lo);
				RegisterChange("SaleScheduleID");
			}
		}

		public string SaleScheduleCode
		{
			get { return REC.SaleScheduleID == 0 ? String.Empty : SaleScheduleLookup.Code; }
			set
			{
				lorSchedule lo = null;
				if (!String.IsNullOrEmpty(value))
				{
					lo = CH.Dictionary.Schedules[value];
					if (lo == null || !lo.IsValid)
					{
						throw (new ValidationException(ResAppText.ValueInvalid(rhSchedule.TableName, rhSchedule.Field.Description, value)));
					}
				}
				SetSaleSchedule(lo);
				RegisterChange("SaleScheduleID");
			}
		}

		public string SaleScheduleName
		{
			get { return REC.SaleScheduleID == 0 ? null : SaleScheduleLookup.Name; }
		}

		private lorSchedule SaleScheduleLookup
		{
			get
			{
				if (loSaleSchedule == null)
				{
					// reload
					loSaleSchedule = CH.Dictionary.Schedules[REC.SaleScheduleID];
				}
				return loSaleSchedule;
			}
		}

		/// <summary>
		/// Keeps loSaleSchedule and REC.SaleScheduleID in step; null stores 0.
		/// </summary>
		private void SetSaleSchedule(lorSchedule value)
		{
			loSaleSchedule = value;
			REC.SaleScheduleID = value == null ? 0 : value.ID;
			NotifyChanges("SaleScheduleCode", "SaleScheduleName");
		}

		public decimal Cost
		{
			get { return REC.Cost; }
			set
			{
				// Rounded with the cost digits, which come from a setting separate from the price
				// digits. Profit is notified because it depends on Cost.
				REC.Cost = RoundAmount(value, CH.Settings.General.Rounding.Cost);
				NotifyChanges("Profit");
				RegisterChange("Cost");
			}
		}

		public double Profit
		{
			// Margin as a percent of price, rounded to 3 places. Price 10 and Cost 7.5 give (10 -
			// 7.5) / 10 * 100 = 25. A zero price returns 0 instead of dividing by zero.
			get { return (REC.Price == 0M ? 0D : (double)Math.Round((REC.Price - REC.Cost) / REC.Price * 100M, 3)); }
			set
			{
				// Solves the margin formula for price and rounds it. Cost 7.5 at Profit 25 gives
				// 7.5 / 0.75 = 10. A Profit of 100 makes the divisor zero, and decimal division
				// then throws DivideByZeroException.
				REC.Price = RoundAmount(REC.Cost / (decimal)(1D - value / 100D), CH.Settings.General.Rounding.Price);
				NotifyChanges("Price");
				RegisterChange("Profit");
			}
		}

		public decimal LastCost
		{
			get { return REC.LastCost; }
		}

		public decimal ReplacementCost
		{
			get { return REC.ReplacementCost; }
			set
			{
				// Rounded with the cost digits, but unlike Cost it does not notify Profit.
				REC.ReplacementCost = RoundAmount(value, CH.Settings.General.Rounding.Cost);
				RegisterChange("ReplacementCost");
			}
		}

		public double Quantity
		{
			get { return REC.Quantity; }
		}

		public double QuantityCommitted
		{
			get { return REC.QuantityCommitted; }
		}

		public double QuantityAvailable
		{
			// Derived on each read. Quantity 10 with 3 committed gives 7, and it goes negative
			// when more is committed than on hand.
			get { return REC.Quantity - REC.QuantityCommitted; }
		}

		public double ReorderPoint
		{
			get { return REC.ReorderPoint; }
			set
			{
				REC.ReorderPoint = value;
				RegisterChange("ReorderPoint");
			}
		}

		public double RestockLevel
		{
			get { return REC.RestockLevel; }
			set
			{
				REC.RestockLevel = value;
				RegisterChange("RestockLevel");
			}
		}

		public double Weight
		{
			get { return REC.Weight; }
			set
			{
				REC.Weight = value;
				RegisterChange("Weight");
			}
		}

		public double TareWeight
		{
			get { return REC.TareWeight; }
			set
			{
				REC.TareWeight = value;
				RegisterChange("TareWeight");
			}
		}

		public double TareWeightPercent
		{
			get { return REC.TareWeightPercent; }
			set
			{
				REC.TareWeightPercent = value;
				RegisterChange("TareWeightPercent");
			}
		}

		/// <summary>
		/// Fetched with borItem.Get. Besides a missing item, an item whose Inactive flag is set is
		/// also rejected.
		/// </summary>
		public Int32 TagAlongItem
		{
			get { return REC.TagAlongItem; }
			set
			{
				borItem bo = null;
				if (value != 0)
				{
					bo = borItem.Get(CH.Context, value, borItemViewMode.Base);
					if (bo == null || bo.Inactive)
					{
						throw (new ValidationException(ResAppText.ValueInvalid(rhItem.TableName, rhSysRecord.Field.ID, value)));
					}
				}
				SetTagAlongItem(bo);
			}
		}

		public string TagAlongCode
		{
			get { return REC.TagAlongCode; }
			set
			{
				// Unlike SupplierCode there is no early return, so assigning the same code fetches
				// and registers the change again.
				borItem bo = null;
				if (!String.IsNullOrEmpty(value))
				{
					bo = borItem.Get(CH.Context, value, false, borItemViewMode.Base);
					if (bo == null || bo.Inactive)
					{
						throw (new ValidationException(ResAppText.ValueInvalid(rhItem.TableName, rhItem.Field.ItemLookupCode, value)));
					}
				}
				SetTagAlongItem(bo);
			}
		}

		/// <summary>
		/// Public, so a caller holding an item can link it directly. Stores the item's ID and
		/// ItemLookupCode, or 0 and an empty string for null.
		/// </summary>
		public void SetTagAlongItem(borItemBase item)
		{
			if (item == null)
			{
				REC.TagAlongItem = 0;
				REC.TagAlongCode = String.Empty;
			}
			else
			{
				REC.TagAlongItem = item.ID;
				REC.TagAlongCode = item.ItemLookupCode;
			}
			NotifyChanges("TagAlongItemCode");
			RegisterChange("TagAlongItem");
		}

		public double TagAlongQuantity
		{
			get { return REC.TagAlongQuantity; }
			set
			{
				REC.TagAlongQuantity = value;
				RegisterChange("TagAlongQuantity");
			}
		}

		/// <summary>
		/// Same rules as TagAlongItem: zero clears, and a missing or inactive item throws.
		/// </summary>
		public Int32 ParentItem
		{
			get { return REC.ParentItem; }
			set
			{
				borItem bo = null;
				if (value != 0)
				{
					bo = borItem.Get(CH.Context, value, borItemViewMode.Base);
					if (bo == null || bo.Inactive)
					{
						throw (new ValidationException(ResAppText.ValueInvalid(rhItem.TableName, rhSysRecord.Field.ID, value)));
					}
				}
				SetParentItem(bo);
			}
		}

		public string ParentCode
		{
			get { return REC.ParentCode; }
			set
			{
				borItem bo = null;
				if (!String.IsNullOrEmpty(value))
				{
					bo = borItem.Get(CH.Context, value, false, borItemViewMode.Base);
					if (bo == null || bo.Inactive)
					{
						throw (new ValidationException(ResAppText.ValueInvalid(rhItem.TableName, rhItem.Field.ItemLookupCode, value)));
					}
				}
				SetParentItem(bo);
			}
		}

		/// <summary>
		/// Stores the parent's ID and ItemLookupCode together; null clears both.
		/// </summary>
		public void SetParentItem(borItemBase item)
		{
			if (item == null)
			{
				REC.ParentItem = 0;
				REC.ParentCode = String.Empty;
			}
			else
			{
				REC.ParentItem = item.ID;
				REC.ParentCode = item.ItemLookupCode;
			}
			NotifyChanges("ParentItemCode");
			RegisterChange("ParentItem");
		}

		public double ParentQuantity
		{
			get { return REC.ParentQuantity; }
			set
			{
				REC.ParentQuantity = value;
				RegisterChange("ParentQuantity");
			}
		}

		public bool PriceMustBeEntered
		{
			get { return REC.PriceMustBeEntered; }
			set
			{
				REC.PriceMustBeEntered = value;
				RegisterChange("PriceMustBeEntered");
			}
		}

		public bool QuantityEntryNotAllowed
		{
			get { return REC.QuantityEntryNotAllowed; }
			set
			{
				REC.QuantityEntryNotAllowed = value;
				RegisterChange("QuantityEntryNotAllowed");
			}
		}

		public bool FoodStampable
		{
			get { return REC.FoodStampable; }
			set
			{
				REC.FoodStampable = value;
				RegisterChange("FoodStampable");
			}
		}

		public bool ItemNotDiscountable
		{
			get { return REC.ItemNotDiscountable; }
			set
			{
				REC.ItemNotDiscountable = value;
				RegisterChange("ItemNotDiscountable");
			}
		}

		public bool WebItem
		{
			get { return REC.WebItem; }
			set
			{
				REC.WebItem = value;
				RegisterChange("WebItem");
			}
		}

		public bool DoNotOrder
		{
			get { return REC.DoNotOrder; }
			set
			{
				REC.DoNotOrder = value;
				RegisterChange("DoNotOrder");
			}
		}

		public bool Consignment
		{
			get { return REC.Consignment; }
			set
			{
				REC.Consignment = value;
				RegisterChange("Consignment");
			}
		}

		public string UsuallyShip
		{
			get { return REC.UsuallyShip; }
			set
			{
				REC.UsuallyShip = value;
				RegisterChange("UsuallyShip");
			}
		}

		public ItemBlockSalesType BlockSalesType
		{
			get { return REC.BlockSalesType; }
			set
			{
				REC.BlockSalesType = value;
				RegisterChange("BlockSalesType");
			}
		}

		public DateTime? BlockSalesBeforeDate
		{
			get { return REC.BlockSalesBeforeDate; }
			set
			{
				REC.BlockSalesBeforeDate = value;
				RegisterChange("BlockSalesBeforeDate");
			}
		}

		public DateTime? BlockSalesAfterDate
		{
			get { return REC.BlockSalesAfterDate; }
			set
			{
				REC.BlockSalesAfterDate = value;
				RegisterChange("BlockSalesAfterDate");
			}
		}

		/// <summary>
		/// Resolves through the same Schedules dictionary as SaleScheduleID, caching into
		/// loBlockSalesSchedule.
		/// </summary>
		public Int32 BlockSalesScheduleID
		{
			get { return REC.BlockSalesScheduleID; }
			set
			{
				lorSchedule lo = null;
				if (value != 0)
				{
					lo = CH.Dictionary.Schedules[value];
					if (lo == null || !lo.IsValid)
					{
						throw (new ValidationException(ResAppText.ValueInvalid(rhSchedule.TableName, rhSysRecord.Field.ID, value)));
					}
				}
				SetBlockSalesSchedule(lo);
				RegisterChange("BlockSalesScheduleID");
			}
		}

		public string BlockSalesScheduleCode
		{
			get { return REC.BlockSalesScheduleID == 0 ? String.Empty : BlockSalesScheduleLookup.Code; }
			set
			{
				lorSchedule lo = null;
				if (!String.IsNullOrEmpty(value))
				{
					lo = CH.Dictionary.Schedules[value];
					if (lo == null || !lo.IsValid)
					{
						throw (new ValidationException(ResAppText.ValueInvalid(rhSchedule.TableName, rhSchedule.Field.Description, value)));
					}
				}
				SetBlockSalesSchedule(lo);
				RegisterChange("BlockSalesScheduleID");
			}
		}

		public string BlockSalesScheduleName
		{
			get { return REC.BlockSalesScheduleID == 0 ? null : BlockSalesScheduleLookup.Name; }
		}

		private lorSchedule BlockSalesScheduleLookup
		{
			get
			{
				if (loBlockSalesSchedule == null)
				{
					// reload
					loBlockSalesSchedule = CH.Dictionary.Schedules[REC.BlockSalesScheduleID];
				}
				return loBlockSalesSchedule;
			}
		}

		/// <summary>
		/// Keeps loBlockSalesSchedule and REC.BlockSalesScheduleID in step; null stores 0.
		/// </summary>
		private void SetBlockSalesSchedule(lorSchedule value)
		{
			loBlockSalesSchedule = value;
			REC.BlockSalesScheduleID = value == null ? 0 : value.ID;
			NotifyChanges("BlockSalesScheduleCode", "BlockSalesScheduleName");
		}

		public string BlockSalesReason
		{
			get { return REC.BlockSalesReason; }
			set
			{
				REC.BlockSalesReason = value;
				RegisterChange("BlockSalesReason");
			}
		}

		public ItemCommissionMode CommissionMode
		{
			get { return REC.CommissionMode; }
			set
			{
				REC.CommissionMode = value;
				RegisterChange("CommissionMode");
			}
		}

		/// <summary>
		/// Commission values are stored as given, without passing through RoundAmount.
		/// </summary>
		public decimal CommissionAmount
		{
			get { return REC.CommissionAmount; }
			set
			{
				REC.CommissionAmount = value;
				RegisterChange("CommissionAmount");
			}
		}

		public decimal CommissionMaximum
		{
			get { return REC.CommissionMaximum; }
			set
			{
				REC.CommissionMaximum = value;
				RegisterChange("CommissionMaximum");
			}
		}

		public float CommissionPercentProfit
		{
			get { return REC.CommissionPercentProfit; }
			set
			{
				REC.CommissionPercentProfit = value;
				RegisterChange("CommissionPercentProfit");
			}
		}

		public float CommissionPercentSale
		{
			get { return REC.CommissionPercentSale; }
			set
			{
				REC.CommissionPercentSale = value;
				RegisterChange("CommissionPercentSale");
			}
		}

		public string Notes
		{
			get { return REC.Notes; }
			set
			{
				REC.Notes = value;
				RegisterChange("Notes");
			}
		}

		public string PictureName
		{
			get { return REC.PictureName; }
			set
			{
				REC.PictureName = value;
				RegisterChange("PictureName");
			}
		}

		/// <summary>
		/// DateCreated and the following dates are read-only; nothing here assigns them.
		/// </summary>
		public DateTime DateCreated
		{
			get { return REC.DateCreated; }
		}

		public DateTime? LastSold
		{
			get { return REC.LastSold; }
		}

		public DateTime? LastCounted
		{
			get { return REC.LastCounted; }
		}

		public DateTime? LastReceived
		{
			get { return REC.LastReceived; }
		}

		#endregion Implementation borItemBase

		#region Implementation borBase

		/// <summary>
		/// Records in the Added state return before any check. For any other state, a null or empty
		/// ItemLookupCode throws a ValidationException naming that field, which stops the update.
		/// </summary>
		protected override void RecordBeforeUpdate()
		{
			// unrestricted
			if (RecordState == DataRecState.Added)
			{
				return;
			}
			if (String.IsNullOrEmpty(REC.ItemLookupCode))
			{
				throw (new ValidationException(ResAppText.ValueNotBlank(rhItem.Field.ItemLookupCode)));
			}
		}

		#endregion

	}

}
