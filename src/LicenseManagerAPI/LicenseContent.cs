using System;
using System.Collections.Generic;

namespace IXVIVEL.LicenseManagerAPI
{
    /// <summary>
    /// Holds per-module authorization flags keyed by the integer value of each Modules member, plus
    /// trial-day counters.
    /// </summary>
    public class LicenseContent
    {
        #region Properties

        public int NumberOfProducts
        {
            get
            {
                // Counts enum names, so two names sharing one value count twice here but give only
                // one dictionary key.
                return Enum.GetNames(typeof(Modules)).Length;
            }
        }

        private Dictionary<int, bool> _productsAuthorized = null;
        public Dictionary<int, bool> ProductsAuthorized
        {
            get
            {
                // Built lazily on first access, with every module starting unauthorized.
                if (_productsAuthorized == null)
                {
                    // Initialize the license (dictionary) to having a number of elements equal to the number of
                    // authorization keys
                    _productsAuthorized = new Dictionary<int, bool>(NumberOfProducts);

                    // Casting to int in the foreach assumes Modules has an int underlying type.
                    // Two names with the same value would make Add throw on the duplicate key.
                    foreach (int value in Enum.GetValues(typeof(Modules)))
                        _productsAuthorized.Add(value, false);
                }

                return _productsAuthorized;
            }
        }

        public bool this[int index]
        {
            get
            {
                // Give me back the requested (by index) license (dictionary)
                bool result;

                // An index with no entry reads as unauthorized rather than throwing.
                if (ProductsAuthorized.TryGetValue(index, out result))
                    return result;
                else
                    return false;
            }
            set
            {
                // Setting an index that is not a Modules value adds a new key instead of failing.
                ProductsAuthorized[index] = value;
            }
        }

        private string _applicationCode = string.Empty;
        public string ApplicationCode
        {
            get
            {
                return _applicationCode;
            }
            set
            {
                _applicationCode = value;
            }
        } 
        
        private bool _overallAuthorization;
        public bool OverallAuthorization
        {
            get
            {
                return _overallAuthorization;
            }
            set
            {
                _overallAuthorization = value;
            }
        }

        private bool _isAuthorizationLimitedByDays;
        public bool IsAuthorizationLimitedByDays
        {
            get
            {
                return _isAuthorizationLimitedByDays;
            }
            set
            {
                _isAuthorizationLimitedByDays = value;
            }
        }

        /// <summary>
        /// Nothing here checks that days used stay within days allowed, or that either count is
        /// non-negative.
        /// </summary>
        private int _authorizationDaysAllowed;
        public int AuthorizationDaysAllowed
        {
            get
            {
                return _authorizationDaysAllowed;
            }
            set
            {
                _authorizationDaysAllowed = value;
            }
        }

        private int _authorizationDaysUsed;
        public int AuthorizationDaysUsed
        {
            get
            {
                return _authorizationDaysUsed;
            }
            set
            {
                _authorizationDaysUsed = value;
            }
        }

        #endregion Properties

        #region Member Functions

        #region Methods

        public void InitializeIsProductsAuthorized(bool value)
        {
            // Only Modules keys are reset. Extra keys added through the indexer keep their old
            // values.
            foreach(int productKey in Enum.GetValues(typeof(Modules)))
                ProductsAuthorized[productKey] = value;
        }
        #endregion Methods

        #endregion Member Functions
    }
}
