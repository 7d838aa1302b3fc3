/*
 * Adds a fixed set of sixteen default currencies to the data file and reports which currencies the
 * accounts use. The constructor runs a license check and stores the AppGlobals object, and every
 * method reaches the data file through it. AddCurrencies appends the currencies, then sorts the
 * whole list by display name. GetAssignedCurrencies walks the accounts and collects each distinct
 * currency.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using GF.Common.Objects;
using GF.Common.Utils;
using BRIRETO.Localization;
using Licensing;
using App.Payload;

namespace BRIRETO.BLL
{
    /// <summary>
    /// The attribute ties the LicenseManager.Validate call in the constructor to
    /// ActivationLicenseProvider; Validate throws LicenseException when no valid license is
    /// granted, so no instance is created.
    /// </summary>
    [LicenseProvider(typeof(ActivationLicenseProvider))]
    public class CurrencyBLL : BLLBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="appGlobals">AppGlobals object with global variables.</param>
        public CurrencyBLL(AppGlobals appGlobals)
        {
            // Check the license at runtime.
            LicenseManager.Validate(GetType());

            // appGlobals is checked before it is stored, because every method reads DataFile
            // through it.
            GFAssert.NotNull(appGlobals);

            AppGlobals = appGlobals;
        }

        #region public methods

        /// <summary>
        /// Adds all default currencies to data file. 
        /// </summary>
        public void AddCurrencies()
        {
            // All seeding depends on this call; when it returns false the method returns without
            // adding anything and without signalling.
            if (PayloadLoader.TryVerifyPayloadBlock(72))
            {

                // One variable is reused, but each entry gets a new Currency before its fields are
                // set, so every Add receives a distinct object.
                Currency cur = null;

                cur = new Currency();
                cur.CurrencyCode = "BRL";
                cur.Symbol = "R$";
                cur.Name = Res.currencyName_BRL;
                // No check for an existing code is made before adding, here or for any later
                // entry.
                AppGlobals.DataFile.Currencies.Add(cur);

                cur = new Currency();
                cur.CurrencyCode = "USD";
                cur.Symbol = "$";
                cur.Name = Res.currencyName_USD;
                AppGlobals.DataFile.Currencies.Add(cur);

                cur = new Currency();
                cur.CurrencyCode = "EUR";
                cur.Symbol = "€";
                cur.Name = Res.currencyName_EUR;
                AppGlobals.DataFile.Currencies.Add(cur);

                cur = new Currency();
                cur.CurrencyCode = "GBP";
                cur.Symbol = "£";
                cur.Name = Res.currencyName_GBP;
                AppGlobals.DataFile.Currencies.Add(cur);

                cur = new Currency();
                cur.CurrencyCode = "JPY";
                // The symbol is built from a numeric character code instead of a literal.
                cur.Symbol = ((char)165).ToString();
                cur.Name = Res.currencyName_JPY;
                AppGlobals.DataFile.Currencies.Add(cur);

                cur = new Currency();
                cur.CurrencyCode = "CAD";
                cur.Symbol = "C$";
                cur.Name = Res.currencyName_CAD;
                AppGlobals.DataFile.Currencies.Add(cur);

                cur = new Currency();
                cur.CurrencyCode = "AUD";
                cur.Symbol = "A$";
                cur.Name = Res.currencyName_AUD;
                AppGlobals.DataFile.Currencies.Add(cur);

                cur = new Currency();
                cur.CurrencyCode = "CHF";
                cur.Symbol = "CHf";
                cur.Name = Res.currencyName_CHF;
                AppGlobals.DataFile.Currencies.Add(cur);

                cur = new Currency();
                cur.CurrencyCode = "RUB";
                // Three character codes are concatenated into a three-character symbol.
                cur.Symbol = ((char)1088).ToString() + ((char)1091).ToString() + ((char)1073).ToString();
                cur.Name = Res.currencyName_RUB;
                AppGlobals.DataFile.Currencies.Add(cur);

                cur = new Currency();
                cur.CurrencyCode = "CNY";
                cur.Symbol = "CN¥";
                cur.Name = Res.currencyName_CNY;
                AppGlobals.DataFile.Currencies.Add(cur);

                cur = new Currency();
                cur.CurrencyCode = "ZAR";
                cur.Symbol = "R";
                cur.Name = Res.currencyName_ZAR;
                AppGlobals.DataFile.Currencies.Add(cur);

                cur = new Currency();
                cur.CurrencyCode = "MXN";
                cur.Symbol = "MXN$";
                cur.Name = Res.currencyName_MXN;
                AppGlobals.DataFile.Currencies.Add(cur);

                cur = new Currency();
                cur.CurrencyCode = "ARS";
                cur.Symbol = "AR$";
                cur.Name = Res.currencyName_ARS;
                AppGlobals.DataFile.Currencies.Add(cur);

                cur = new Currency();
                cur.CurrencyCode = "CLP";
                cur.Symbol = "CLP$";
                cur.Name = Res.currencyName_CLP;
                AppGlobals.DataFile.Currencies.Add(cur);

                cur = new Currency();
                cur.CurrencyCode = "COP";
                cur.Symbol = "COL$";
                cur.Name = Res.currencyName_COP;
                AppGlobals.DataFile.Currencies.Add(cur);

                cur = new Currency();
                cur.CurrencyCode = "INR";
                cur.Symbol = "₨";
                cur.Name = Res.currencyName_INR;
                AppGlobals.DataFile.Currencies.Add(cur);

                // Sorting runs after all adds and covers any entries already in the list; it
                // orders by the localized Name, so the final order depends on the resource
                // language, and a null Name would throw on a.Name.
                AppGlobals.DataFile.Currencies.Sort(delegate(Currency a, Currency b) { return a.Name.CompareTo(b.Name); });
                
            }
        }


        /// <summary>
        /// The code comes from the localized resources, so it can differ between languages.
        /// </summary>
        public string GetDefaultCurrencyCode()
        {
            return Res.defaultCurrencyCode;
        }

        /// <summary>
        /// Returns the set of currencies that are assigned to accounts.
        /// </summary>
        /// <returns></returns>
        public List<Currency> GetAssignedCurrencies()
        {
            List<Currency> retval = new List<Currency>();

            foreach (Account src in AppGlobals.DataFile.Accounts)
            {
                // Contains compares with Currency.Equals, so duplicates are dropped by that type's
                // equality; order follows first appearance among accounts, and no accounts yields
                // an empty list.
                if (!retval.Contains(src.Currency))
                {
                    retval.Add(src.Currency);
                }
            }
            return retval;
        }
        #endregion public methods
    }
}
