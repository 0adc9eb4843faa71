/*
 * Records numeric stats either in per-session dictionaries or in ES2 storage, and lists chosen
 * stat values under the open session for analytics. StatEventHandler sends int and float events to
 * UpdateStatInt or UpdateStatFloat, which load the old value, apply the event type's rule and save
 * the result to the store the event picks. An active activation event opens a session and an
 * inactive one runs FinishSession, which folds each session value into ES2 storage under the event
 * type it was first saved with. KernelLoaded must run before any session starts, since it creates
 * eventDictionary.
 */
namespace Draterex
{
    using System;
    using System.Collections.Generic;
    using SimpleJSON;
    using UnityEngine;
    using uFrame.IOC;

    public class StatService : StatServiceBase
    {
        /// <summary>
        /// Supplies the "Analytics:" entry for each stat, whose "event" key decides whether the
        /// value is listed for the session.
        /// </summary>
        [Inject] public ValueLoaderService ValueLoaderService;

        private bool encryptStats;

        public bool debug;

        private Dictionary<string, float> sessionFloats = new Dictionary<string, float>();
        private Dictionary<string, int> sessionInts = new Dictionary<string, int>();
        private Dictionary<string, bool> sessionBools = new Dictionary<string, bool>();
        /// <summary>
        /// Event type each session stat had when first saved, so FinishSession can replay its value
        /// under the same rule.
        /// </summary>
        private Dictionary<string, StatEventType> sessionEvents = new Dictionary<string, StatEventType>();
        /// <summary>
        /// Maps a session name to each stat name and its latest listed value; created in
        /// KernelLoaded and filled only while a named session is open.
        /// </summary>
        private Dictionary<string, Dictionary<string, object>> eventDictionary;
        private string _currentSession;
        /// <summary>
        /// The ES2 key of a persistent stat is this prefix plus the stat name, e.g.
        /// Stats.txt?tag=Jumps.
        /// </summary>
        private string statsPrefix = "Stats.txt?tag=";

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            eventDictionary = new Dictionary<string, Dictionary<string, object>>();
            if (debug) Debug.Log("StatService ready");
        }

        /// <summary>
        /// A null or empty name still resets the session values but opens no analytics list, so
        /// nothing is listed until a named session starts; reopening a name empties its old list.
        /// </summary>
        private void StartSession( string sessionName = null)
        {
            if(!string.IsNullOrEmpty(sessionName))
            {
                if (eventDictionary.ContainsKey(sessionName))
                    eventDictionary[sessionName].Clear();
                else
                    eventDictionary.Add(sessionName, new Dictionary<string, object>());
            }
            _currentSession = sessionName;
            // Values from the previous session stay in these dictionaries until here, since
            // FinishSession does not clear them.
            sessionFloats.Clear();
            sessionInts.Clear();
            sessionBools.Clear();
            sessionEvents.Clear();
        }

        /// <summary>
        /// Each session value goes through the same update as a persistent event, so an increment
        /// stat adds its session total to the stored value (stored 20, session 5 gives 25) and a
        /// ReplaceLower stat keeps the larger of both (stored 9, session 12 gives 12).
        /// </summary>
        private void FinishSession(string sessionName = null)
        {
            foreach (KeyValuePair<string, float> pair in sessionFloats)
                UpdateStatFloat(pair.Key, pair.Value, sessionEvents[pair.Key],false, string.Empty, null);
            foreach (KeyValuePair<string, int> pair in sessionInts)
                UpdateStatInt(pair.Key, pair.Value, sessionEvents[pair.Key], false, string.Empty, null);
            // Cleared only after the replay, so the values flushed above are still listed under
            // the closing session.
            _currentSession = string.Empty;
        }

        /// <summary>
        /// The session flag picks the session dictionaries or ES2 storage for both load and save;
        /// sessionName appears only in the debug log.
        /// </summary>
        private void UpdateStatFloat(string name, float value, StatEventType eventType, bool session, string extraInfo = "", string sessionName = null)
        {
            if (debug) Debug.Log("Updating session stat: " + name + ", session: " + sessionName);
            float oldValue = LoadStatFloat(name, session);
            bool save = false;
            var analyticsObject = ValueLoaderService.GetObject("Analytics:" + name);
            // A stat is listed only if its Analytics entry has an "event" key and a named session
            // is open, and only while the session holds 10 or fewer, so up to 11 can be listed. A
            // stat listed again keeps its latest value.
            if (analyticsObject["event"] !=null && !string.IsNullOrEmpty(_currentSession) && eventDictionary[_currentSession].Count <= 10)
                eventDictionary[_currentSession][name] = value;
            else if (debug) Debug.Log("event: " + (string)analyticsObject["event"] + ", session: " + sessionName);
            switch (eventType)
            {
                // Replaces with value if greater then value.
                case StatEventType.ReplaceLower:
                    // Keeps the largest value: with old 7, value 9 saves 9 and value 5 saves
                    // nothing.
                    if (oldValue < value)
                    {
                        oldValue = value;
                        save = true;
                    }
                    break;
                // Replaces with value if the value is lower then current.
                case StatEventType.ReplaceHigher:
                    // Zero counts as unset, so the first value is always taken: old 0 and value
                    // 42.5 saves 42.5, then 40 saves 40 and 45 saves nothing; a real stored 0 is
                    // also replaced.
                    if (oldValue > value || oldValue == 0.0f)
                    {
                        oldValue = value;
                        save = true;
                    }
                    break;
                // Only listed for analytics, not saved.
                case StatEventType.AnalyticsOnly:
                    break;
                // Increments by value.
                default:
                    // Every other event type, AddOne included, adds value to the old one.
                    oldValue += value;
                    save = true;
                    break;
            }            
            // Nothing is written when a Replace rule keeps the old value or the type is
            // AnalyticsOnly.
            if (save)
                SaveStatFloat(name, oldValue, eventType,session);
        }

        /// <summary>
        /// A stat never saved loads as 0, which ReplaceHigher reads as unset.
        /// </summary>
        private float LoadStatFloat(string name, bool session)
        {
            if (session)
            {
                if (sessionFloats.ContainsKey(name))
                    return sessionFloats[name];
            }
            else
            {
                if (ES2.Exists(statsPrefix + name))
                    return ES2.Load<float>(statsPrefix + name);
            }
            return 0.0f;
        }

        private void SaveStatFloat(string name, float value, StatEventType eventType, bool session)
        {
            if (session)
            {
                if (sessionFloats.ContainsKey(name))
                    sessionFloats[name] = value;
                else
                {
                    sessionFloats.Add(name, value);
                    // The event type is recorded only on a stat's first save in a session; later
                    // saves keep that first type for FinishSession.
                    sessionEvents.Add(name, eventType);
                }   
            }
            else
            {
                ES2.Save(value, statsPrefix + name);
            }
        }

        /// <summary>
        /// Follows the same load, list, apply and save path as UpdateStatFloat, with ints.
        /// </summary>
        private void UpdateStatInt(string name, int value, StatEventType eventType, bool session, string extraInfo = "", string sessionName = null)
        {
            if (debug) Debug.Log("Updating session stat: " + name);
            int oldValue = LoadStatInt(name, session);
            bool save = false;
            var analyticsObject = ValueLoaderService.GetObject("Analytics:" + name);
            if (analyticsObject["event"] != null && !string.IsNullOrEmpty(_currentSession) && eventDictionary[_currentSession].Count <= 10)
                eventDictionary[_currentSession][name] = value;
            else if (debug) Debug.Log("event: " + (string)analyticsObject["event"] + ", session: " + sessionName);
            switch (eventType)
            {
                case StatEventType.ReplaceLower:
                    if (oldValue < value)
                    {
                        oldValue = value;
                        save = true;
                    }
                    break;
                case StatEventType.ReplaceHigher:
                    // Zero means unset here too, so the first value is taken whatever its size.
                    if (oldValue > value || oldValue == 0)
                    {
                        oldValue = value;
                        save = true;
                    }
                    break;
                case StatEventType.AnalyticsOnly:
                    break;
                default:
                    oldValue += value;
                    save = true;
                    break;
            }
            if (save)
                SaveStatInt(name, oldValue, eventType, session);
        }

        private int LoadStatInt(string name, bool session)
        {
            if (session)
            {
                if (sessionInts.ContainsKey(name))
                    return sessionInts[name];
            }
            else
            {
                if (ES2.Exists(statsPrefix + name))
                    return ES2.Load<int>(statsPrefix + name);
            }
            return 0;
        }

        private void SaveStatInt(string name, int value, StatEventType eventType, bool session)
        {
            if (session)
            {
                if (sessionInts.ContainsKey(name))
                    sessionInts[name] = value;
                else
                {
                    sessionInts.Add(name, value);
                    sessionEvents.Add(name, eventType);
                }                
            }
            else
            {
                ES2.Save(value, statsPrefix + name);
            }
        }

        private float GetStatFloat(string name, bool sessionStat = true)
        {
            return 0.0f;
        }

        private int GetStatInt(string name, bool sessionStat = true)
        {
            return 0;
        }

        private bool GetStatBool(string name)
        {
            return false;
        }

        public override void StatEventHandler(StatEvent data)
        {
            base.StatEventHandler(data);
            switch (data.ValueType)
            {
                    // All Ints.
                case ValueType.Int:                    
                    // AddOne always adds exactly 1, ignoring Value, through the increment branch
                    // of UpdateStatInt.
                    if (data.Function == StatEventType.AddOne)
                    {
                        UpdateStatInt(data.Name, 1, data.Function, data.Session, data.ExtraInfo, _currentSession);
                    }
                    else
                    {
                        UpdateStatInt(data.Name, (int)data.Value, data.Function, data.Session, string.Empty, _currentSession);
                    }
                    break;
                    // All Floats.
                case ValueType.Float:
                    UpdateStatFloat(data.Name, data.Value, data.Function, data.Session, data.ExtraInfo, null);
                    break;
                // Bool events are accepted but change nothing.
                case ValueType.Bool:
                    break;
            }
        }

        public override void StatCollectionActivationHandler(StatCollectionActivation data)
        {
            base.StatCollectionActivationHandler(data);
            if (debug) Debug.Log(string.Format("Stat session {0} activated: {1}", data.EventName, data.Active));
            // An inactive event flushes whatever the session dictionaries hold, even when no
            // session was started.
            if (data.Active) StartSession(data.EventName);
            else FinishSession(data.EventName);            
        }
    }
}
