/*
 * Holds the access codes of one alarm system as a single value: a code length, four role codes and
 * a list of service codes. The constructor sets every value once, and each property has a private
 * setter, so callers can read the values but cannot replace them afterwards.
 */
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject
{
    public class AccessCodesContentBo
    {
        #region Property

        /// <summary>
        /// Stored exactly as passed; nothing here checks that the four string codes actually have
        /// this length.
        /// </summary>
        public byte AccessCodesLength {
            get;
            private set;
        }

        public string AccessCodeMaster {
            get;
            private set;
        }

        public string AccessCodeInstaller {
            get;
            private set;
        }

        public string AccessCodeMonitoringOperator {
            get;
            private set;
        }

        public string AccessCodeVideo {
            get;
            private set;
        }

        /// <summary>
        /// The constructor assigns the caller's list reference without copying it, so later changes
        /// to that list still show through this property.
        /// </summary>
        public IList<AlarmSystemServiceCode> ServiceCodes {
            get;
            private set;
        }

        #endregion Property


        #region Constructor

        /// <summary>
        /// No argument is validated: null strings or a null list are accepted and stored as they
        /// are.
        /// </summary>
        public AccessCodesContentBo( byte accessCodesLength,
       string accessCodeMaster,
       string accessCodeInstaller,
       string accessCodeMonitoringOperator,
       string accessCodeVideo,
       IList<AlarmSystemServiceCode> serviceCodes )
        {
            AccessCodesLength = accessCodesLength;
            AccessCodeMaster = accessCodeMaster;
            AccessCodeInstaller = accessCodeInstaller;
            AccessCodeMonitoringOperator = accessCodeMonitoringOperator;
            AccessCodeVideo = accessCodeVideo;
            ServiceCodes = serviceCodes;
        }

        #endregion Constructor
    }
}
