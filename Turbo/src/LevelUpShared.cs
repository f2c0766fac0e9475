/*
 * Extracts display values from a level-up message: level labels, XP and soft currency amounts, the
 * unlocked frame's details, and the portions that split a progress bar between regular and boost
 * XP. Every field is read under level_up. Missing XP and currency fields count as 0, so the totals
 * and portions built on GetRegularXp and GetBoostXp stay defined when a field is absent.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Turbo {
    public static class LevelUpShared {
        /// <summary>
        /// Gives the level before the new one, so new_level 7 gives "LV 6". There is no presence
        /// check here.
        /// </summary>
        public static string GetOldLevel(JObject levelUpMsg) {
            var newLevel = (int)levelUpMsg.SelectToken("level_up.new_level");
            return "LV " + (newLevel - 1);
        }

        /// <summary>
        /// Labels the new level itself, so new_level 7 gives "LV 7".
        /// </summary>
        public static string GetNextLevel(JObject levelUpMsg) {
            return "LV " + levelUpMsg.SelectToken("level_up.new_level").ToString();
        }

        public static string GetLevel(JObject levelUpMsg) {
            return levelUpMsg.SelectToken("level_up.new_level").ToString();
        }

        /// <summary>
        /// Returns the new level's XP threshold from ProfilesShared.GetXpForLevel divided by total
        /// XP. It defaults to 1 when new_level is missing or the total does not exceed the
        /// threshold. For example, a threshold of 300 and a total of 400 give 0.75.
        /// </summary>
        public static float GetNextLevelPortion(JObject levelUpMsg) {
            var returnValue = 1f;
            if(!levelUpMsg.SelectToken("level_up.new_level").IsNullOrEmpty()) {
                var newLevel = (int)levelUpMsg.SelectToken("level_up.new_level");
                var totalXp = GetTotalXp(levelUpMsg);
                var newLevelXp = ProfilesShared.GetXpForLevel(newLevel);
                if(totalXp > newLevelXp) {
                    returnValue = newLevelXp / (float)totalXp;
                }

            }
            return returnValue;
        }

        public static int GetRegularXp(JObject levelUpMsg) {
            if(!levelUpMsg.SelectToken("level_up.regular_xp_since_prior_level").IsNullOrEmpty()) {
                return (int)levelUpMsg.SelectToken("level_up.regular_xp_since_prior_level");
            }
            return 0;
        }

        public static int GetBoostXp(JObject levelUpMsg) {
            if(!levelUpMsg.SelectToken("level_up.boost_xp_since_prior_level").IsNullOrEmpty()) {
                return (int)levelUpMsg.SelectToken("level_up.boost_xp_since_prior_level");
            }
            return 0;
        }

        public static string GetFrameUrl(JObject levelUpMsg) {
            if(!levelUpMsg.SelectToken("level_up.unlocked_frame_props.image_url").IsNullOrEmpty()) {
                return (string)levelUpMsg.SelectToken("level_up.unlocked_frame_props.image_url");
            }
            return null;
        }

        /// <summary>
        /// Returns the unlocked frame's name, or an empty string when absent, whereas GetFrameUrl
        /// returns null in that case.
        /// </summary>
        public static string GetLevelUpUnlock(JObject levelUpMsg) {
            var props = string.Empty;
            if(!levelUpMsg.SelectToken("level_up.unlocked_frame_props.name").IsNullOrEmpty()) {
                props = (string)levelUpMsg.SelectToken("level_up.unlocked_frame_props.name");
            }
            return props;
        }

        public static int GetBoostSoftCurrency(JObject levelUpMsg) {
            if(!levelUpMsg.SelectToken("level_up.boost_soft_currency").IsNullOrEmpty()) {
                return (int)levelUpMsg.SelectToken("level_up.boost_soft_currency");
            }

            return 0;
        }

        /// <summary>
        /// Regular share of total XP, capped at 0.85 unless it is the whole total. For example, 90
        /// of 100 gives 0.85 and 100 of 100 gives 1. Zero total gives 0.
        /// </summary>
        public static float RegularXpPortion(JObject levelUpMsg) {
            float returnValue = 0f;

            var totalXp = GetTotalXp(levelUpMsg);

            if(totalXp > 0) {
                returnValue = GetRegularXp(levelUpMsg) / (float)totalXp;
                if(returnValue < 1) {
                    returnValue = Math.Min(returnValue, 0.85f);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Boost share of total XP, raised to at least 0.15 when any boost exists. For non-negative
        /// XP the two portions always sum to 1. For example, 94 regular and 6 boost give 0.85 and
        /// 0.15, and 80 and 20 give 0.8 and 0.2.
        /// </summary>
        public static float BoostXpPortion(JObject levelUpMsg) {
            float returnValue = 0f;

            var totalXp = GetTotalXp(levelUpMsg);

            if(totalXp > 0) {
                returnValue = GetBoostXp(levelUpMsg) / (float)totalXp;
                if(returnValue > 0) {
                    returnValue = Math.Max(returnValue, 0.15f);       //min of 15% otherwise showing around ~6% isnt enough
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Sum of regular and boost XP, where each missing field contributes 0.
        /// </summary>
        public static int GetTotalXp(JObject levelUpMsg) {
            return GetRegularXp(levelUpMsg) + GetBoostXp(levelUpMsg);
        }

        /// <summary>
        /// Adds base_soft_currency and boost_soft_currency, each 0 when absent.
        /// </summary>
        public static int GetTotalSoftCurrency(JObject levelUpMsg) {
            return GetRegularSoftCurrency(levelUpMsg) + GetBoostSoftCurrency(levelUpMsg);
        }

        static int GetRegularSoftCurrency(JObject levelUpMsg) {
            if(!levelUpMsg.SelectToken("level_up.base_soft_currency").IsNullOrEmpty()) {
                return (int)levelUpMsg.SelectToken("level_up.base_soft_currency");
            }
            return 0;
        }
    }
}
