/*
 * Extends the asset service so a load request that arrives while Module is null is first reported
 * through the HSClient's service as a breadcrumb and a handled exception naming the request.
 */
using Newtonsoft.Json;
using System;
using UnityEngine;

namespace RENNOTIA.Client.HS {
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSAssetService : SGAssetService {

        public HSAssetService()
        {
        }

        protected override void HandleLoadRequest(ISGAssetServiceLoadRequest request) 
        {
            if (Module == null && (Client as HSClient).CrittercismService != null) {
                (Client as HSClient).CrittercismService.LeaveBreadcrumb ("SGAssetService module null on "+(request as SGAssetServiceLoadRequest).name);
                (Client as HSClient).CrittercismService.LogHandledException(new Exception ("SGAssetService module null on "+(request as SGAssetServiceLoadRequest).name));
            }

            // Reporting never blocks the load: base handling runs whether or not Module was null.
            base.HandleLoadRequest(request);
        }
    }
}
