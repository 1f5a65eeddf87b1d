/*
 * Groups compile-time string constants for five achievement ids and one event id. Because they are
 * const, their values are copied into the code that uses them.
 */
namespace LANDENEX {
    
    public static class GPGSIds
    {
        public const string achievement_a = "YOUR_ACHIEVEMENT_A_ID";
        public const string achievement_b = "YOUR_ACHIEVEMENT_B_ID";
        public const string achievement_c = "YOUR_ACHIEVEMENT_C_ID";
        public const string achievement_d = "YOUR_ACHIEVEMENT_D_ID";
        public const string achievement_e = "YOUR_ACHIEVEMENT_E_ID";

        public const string event_mp = "YOUR_EVENT_MP_ID";
    }
}
