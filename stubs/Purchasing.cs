// Stand-in for Unity IAP (billing, not rebuilt): it answers unpaid. Initialize calls back at once unless the
// environment sets STORE_OFFLINE. Only tests set Paid, which makes purchases go through with a receipt.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing {
    public static class UnityPurchasing {
        private static readonly HashSet<string> s_aReceipts = new HashSet<string>();
        private static bool s_bPaid;

        // Setting it starts the store anew, with no receipts.
        public static bool Paid {
            get => s_bPaid;
            set {
                s_bPaid = value;
                s_aReceipts.Clear();
            }
        }

        public static void Initialize(Action cbReady) {
            if (Environment.GetEnvironmentVariable("STORE_OFFLINE") == null) {
                cbReady();
            }
        }

        public static bool HasReceipt(string szId) => s_aReceipts.Contains(szId);

        public static void Purchase(string szId, Action<bool> cbDone) {
            Console.WriteLine("purchase: " + szId + (Paid ? " (paid)" : " (unpaid)"));
            if (Paid) {
                s_aReceipts.Add(szId);
            }
            cbDone(Paid);
        }
    }
}
