// Stand-in for the Google Analytics plug-in: it sends nothing and prints each hit.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour {
	public void LogScreen(string title){
		Debug.Log("Analytics screen: " + title);
	}

	public void LogEvent(EventHitBuilder builder){
		Debug.Log("Analytics event: " + builder.category + " / " + builder.action);
	}
}

public class EventHitBuilder {
	internal string category, action;

	public EventHitBuilder SetEventCategory(string eventCategory){
		category = eventCategory;
		return this;
	}

	public EventHitBuilder SetEventAction(string eventAction){
		action = eventAction;
		return this;
	}
}
