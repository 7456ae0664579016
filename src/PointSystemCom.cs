using System.Collections.Generic;
using System.Net.Http;

namespace TelriVex.Cloud
{
    /// <summary>
    /// The points service: the balance of the installer's point account, the cost of each feature
    /// and the debits for what is created. Like CloudCom, nothing is thrown to callers.
    /// </summary>
    public static class PointSystemCom
    {
        /// <summary>
        /// Get the balance of a point account. The feature costs are fetched first while
        /// GlobalFeaturePoints.FeaturePoint is still null, as nothing can be added without them.
        /// </summary>
        /// <returns>Code 0 and the Balance if ok, else a Code below 0 and the Msg to show</returns>
        public static PointAccountBalance GetBalanceFromServer(int accountId)
        {
            if (GlobalFeaturePoints.FeaturePoint == null)
                GetFeaturePoints();
            PointAccountBalance balance;
            if (CloudCom.Json(Commonsettings.PointsBaseUrl, HttpMethod.Get, "api/PointBalance?accountId=" + accountId, null, "GetBalanceFromServer", out balance) != 0)
                balance = new PointAccountBalance() { Code = -1, Msg = "The point balance could not be read from the points service" };
            return balance;
        }

        /// <summary>
        /// Fill GlobalFeaturePoints.FeaturePoint with the points each feature costs
        /// </summary>
        /// <returns>0 if ok, -2 if the server refused, -1 on exception</returns>
        public static int GetFeaturePoints()
        {
            Dictionary<FeaturePointEnum, int> costs;
            int ret = CloudCom.Json(Commonsettings.PointsBaseUrl, HttpMethod.Get, "api/FeaturePoints", null, "GetFeaturePoints", out costs);
            if (ret == 0)
                GlobalFeaturePoints.FeaturePoint = costs;
            return ret;
        }

        /// <summary>
        /// Book a point transaction on the account pu.PointAccountId
        /// </summary>
        /// <returns>0 if ok, -2 if the service refused it (e.g. too few points), -1 on exception</returns>
        public static int CreditOrDebitPoint(PointUsee pu)
        {
            object answer;
            return CloudCom.Json(Commonsettings.PointsBaseUrl, HttpMethod.Post, "api/PointTransactions", pu, "CreditOrDebitPoint", out answer);
        }
    }
}
