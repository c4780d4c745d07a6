/*
 * Gives report code access to company information and to the filter text of the owning report. It
 * can be built from a business context alone, or from a report whose context it takes over.
 */
using System;

using MELDADEX.APP.BO;
using MELDADEX.APP.Common;


namespace MELDADEX.RMS.BO
{
    public class rohBase
    {
        private readonly BusinessContext _ctx;
        private roBase _owner;

        private rorCompanyInformation _cominfo;

        public rohBase(BusinessContext ctx)
        {
            if (ctx == null)
                throw new ArgumentNullException("context");

            _ctx = ctx;
        }

        public rohBase(roBase ro)
        {
            if (ro == null)
                throw new ArgumentNullException("report");

            _ctx = ro.Context;
            _owner = ro;
        }

        public rorCompanyInformation Company
        {
            get
            {
                // Built on the first read from the company in SettingsRms and kept for later
                // reads. The rorCompanyInformation constructor throws if that company is null.
                if (_cominfo == null)
                {
                    SettingsRms settings = _ctx.Get<SettingsRms>();
                    _cominfo = new rorCompanyInformation(settings.Company);
                }

                return _cominfo;
            }
        }

        public string ReportFilter
        {
            // Null when this helper was built from a context instead of a report.
            get { return _owner == null ? null : _owner.GetFilterText(); }
        }
    }

    /// <summary>
    /// Read-only pass-through to an ICompany that must not be null.
    /// </summary>
    public class rorCompanyInformation : rorBase
    {
        private ICompany _company;

        internal rorCompanyInformation(ICompany company)
        {
            if (company == null)
                throw new ArgumentNullException("company");

            _company = company;
        }

        public string Name
        {
            get { return _company.Name; }
        }

        public string VATRegNumber
        {
            get { return _company.VATRegNumber; }
        }

        public IContactAddress Address
        {
            get { return _company.Address; }
        }
    }
}
