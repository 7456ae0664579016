/*
 * Supplies the public parameterless constructor for this partial class; the constructor itself
 * does no setup.
 */
using TelriVex.Cloud;
using TelriVex.Models;
using System.Net.Http;
using System.Collections.Concurrent;
using log4net.Repository.Hierarchy;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Security.Cryptography.X509Certificates;
using System.Data.SqlTypes;

namespace TelriVex
{
    partial class ValmeRaSystemCtrl
    {
        #region new connection

        /// <summary>
        /// Empty body, but field initializers from any part of the partial class still run first.
        /// </summary>
        public ValmeRaSystemCtrl()
        {

        }

        #endregion
    }
}
