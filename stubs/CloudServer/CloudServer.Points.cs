// The points service part of the stand-in: the cost of each feature (from CloudData.json), the
// balance of a point account and the debits booked on it. Every account starts at 0 points
// (unpaid); only GivePoints, called from a test, gives points: no path leads to it.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace TelriVex.Stubs
{
    public partial class CloudServer
    {
        readonly Dictionary<int, int> balances = new Dictionary<int, int>();

        /// <summary>
        /// The debits booked, as the program sent them.
        /// </summary>
        public List<JObject> PointTransactions { get; } = new List<JObject>();

        /// <summary>
        /// Gives an account points, as a purchase would. For tests only.
        /// </summary>
        public void GivePoints(int accountId, int points)
        {
            lock (sync)
            {
                balances[accountId] = Balance(accountId) + points;
            }
        }

        public int Balance(int accountId)
        {
            int balance;
            return balances.TryGetValue(accountId, out balance) ? balance : 0;
        }

        partial void RegisterPoints()
        {
            routes["GET api/FeaturePoints"] = r => Json(data["FeaturePoints"]);
            routes["GET api/PointBalance"] = r => Json(new { Code = 0, Balance = Balance(int.Parse(r.Query["accountId"])), Msg = "" });
            routes["POST api/PointTransactions"] = r =>
            {
                int account = (int)r.Body["PointAccountId"], amount = (int)r.Body["Amount"];
                // TransactionType 0 is a debit, the only kind the program books.
                if ((int)r.Body["TransactionType"] != 0 || amount < 0)
                    return Refuse(400, "Only debits are booked here");
                if (amount > Balance(account))
                    return Refuse(402, "Insufficient balance");
                balances[account] = Balance(account) - amount;
                PointTransactions.Add((JObject)r.Body);
                return Json(new { Code = 0, Balance = Balance(account), Msg = "" });
            };
        }
    }
}
