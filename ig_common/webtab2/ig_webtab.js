// Client script of UltraWebTab: switches the tabs in the browser. igtab_init is called by the
// up-level rendering (DhtmlRenderer) with the settings it writes; the element ids are those
// the renderers give. Changes made through the tab objects are written into the control's
// hidden field in the form RenderProps.OnPostBack reads, so the next postback applies them.

var igtab_all = new Object();

// Class name suffixes of the default, hover, selected and disabled states (RendererBase).
var igtab_states = ["_d", "_h", "_s", "_x"];

function igtab_getTabById(id)
{
	return igtab_all[id];
}

function igtab_init(id, selected, seps, props, events)
{
	var s1 = seps.charAt(0), s2 = seps.charAt(1);
	var main = props[0].split(s1);
	var ctl = new Object();
	igtab_all[id] = ctl;
	ctl.id = id;
	ctl.uniqueId = main[0];
	ctl.enabled = main[1] == "1";
	ctl.postBack = main[2] == "1";
	ctl.loadAll = main[3] == "1";
	ctl.css = main[4].split(";");
	ctl.rounded = main[5].length > 0 ? parseInt(main[5]) : 0;
	ctl.noHover = main[6] == "1";
	ctl.dummyUrl = main[7];
	ctl.events = events.split(s1);
	ctl.selected = selected;
	ctl.changes = new Object();
	ctl.Tabs = new Array();
	ctl.element = document.getElementById("igtab" + id);
	ctl.input = document.getElementById(id);
	ctl.content = document.getElementById(id + "_cp");
	ctl.backColor = ctl.content == null ? "" : ctl.content.style.backgroundColor;
	ctl.getSelectedIndex = function() { return this.selected; };
	ctl.setSelectedIndex = function(index) { igtab_select(this, index, null); };
	ctl.getEnabled = function() { return this.enabled; };
	ctl.setEnabled = function(enabled)
	{
		this.enabled = enabled;
		for (var i = 0; i < this.Tabs.length; i++)
			igtab_paint(this.Tabs[i], false);
		igtab_change(this, 0, 1, enabled ? "1" : "");
	};
	for (var i = 1; i < props.length; i++)
		ctl.Tabs[i - 1] = igtab_makeTab(ctl, i - 1, props[i].split(s1), s2);
	igtab_fire(ctl, 2, null, null);
	return ctl;
}

function igtab_makeTab(ctl, index, p, s2)
{
	var tab = new Object();
	tab.control = ctl;
	tab.index = index;
	tab.visible = p[0] == "1";
	tab.enabled = p[1] == "1";
	tab.classes = p[2].length > 0 ? parseInt(p[2]) : 0;
	tab.css = p[3].split(";");
	tab.targetUrl = p[4];
	tab.images = p[5].length > 0 ? p[5].split(";") : ["", "", "", ""];
	tab.text = igtab_unfix(p[6], s2);
	tab.backColor = p[7];
	tab.key = igtab_unfix(p[8], s2);
	tab.imageAlign = p[9];
	tab.element = document.getElementById(ctl.id + "td" + index);
	tab.left = document.getElementById(ctl.id + "td" + index + "L");
	tab.right = document.getElementById(ctl.id + "td" + index + "R");
	tab.pane = document.getElementById(ctl.id + "_div" + index);
	tab.frame = document.getElementById(ctl.id + "_frame" + index);
	tab.tooltip = tab.element == null ? "" : tab.element.title;
	tab.getText = function() { return this.text; };
	tab.setText = function(text)
	{
		this.text = text;
		igtab_paint(this, false);
		igtab_change(this.control, this.index + 1, 2, text);
	};
	tab.setVisible = function(visible)
	{
		this.visible = visible;
		igtab_display(this.element, visible);
		igtab_display(this.left, visible);
		igtab_display(this.right, visible);
		igtab_change(this.control, this.index + 1, 0, visible ? "1" : "");
	};
	tab.setEnabled = function(enabled)
	{
		this.enabled = enabled;
		igtab_paint(this, false);
		igtab_change(this.control, this.index + 1, 1, enabled ? "1" : "");
	};
	tab.setTooltip = function(tooltip)
	{
		this.tooltip = tooltip;
		if (this.element != null)
			this.element.title = tooltip;
		igtab_change(this.control, this.index + 1, 3, tooltip);
	};
	tab.setTargetUrl = function(url)
	{
		this.targetUrl = url;
		if (this.frame != null && this.control.selected == this.index)
			this.frame.src = url;
		igtab_change(this.control, this.index + 1, 4, url);
	};
	tab.setDefaultImage = function(url) { igtab_setImage(this, 0, url); };
	tab.setHoverImage = function(url) { igtab_setImage(this, 1, url); };
	tab.setSelectedImage = function(url) { igtab_setImage(this, 2, url); };
	tab.setDisabledImage = function(url) { igtab_setImage(this, 3, url); };
	if (tab.element != null)
	{
		tab.element.onclick = function(e) { igtab_select(ctl, index, e || window.event); };
		tab.element.onmouseover = function(e) { igtab_hover(tab, true, e || window.event); };
		tab.element.onmouseout = function(e) { igtab_hover(tab, false, e || window.event); };
	}
	return tab;
}

function igtab_unfix(s, s2)
{
	return s == null ? "" : s.split(s2).join("\"");
}

function igtab_display(element, show)
{
	if (element != null)
		element.style.display = show ? "" : "none";
}

// The state of a tab: 0 default, 1 hover, 2 selected, 3 disabled.
function igtab_state(tab, hover)
{
	if (tab.control.selected == tab.index)
		return 2;
	if (!tab.enabled || !tab.control.enabled)
		return 3;
	return hover ? 1 : 0;
}

// Gives a tab the class names and image of its state, as the renderer does.
function igtab_paint(tab, hover)
{
	var ctl = tab.control, state = igtab_state(tab, hover), e = tab.element;
	if (e == null)
		return;
	var name = ctl.id + igtab_states[state];
	if ((tab.classes & (1 << state)) != 0)
		name += tab.index;
	var user = (state > 0 && tab.css[state]) || tab.css[0] || (state > 0 && ctl.css[state]) || ctl.css[0] || "";
	e.className = user.length > 0 ? name + " " + user : name;
	var edge = igtab_states[(state == 3 && (ctl.rounded & 4) == 0) || (state == 1 && ctl.noHover) ? 0 : state];
	if (tab.left != null)
		tab.left.className = ctl.id + edge + "L";
	if (tab.right != null)
		tab.right.className = ctl.id + edge + "R";
	var image = tab.images[state] || tab.images[0];
	var imgs = e.getElementsByTagName("IMG");
	if (imgs.length > 0 && image)
		imgs[0].src = image;
	var text = e.lastChild;
	if (text != null && text.nodeType == 3)
		text.nodeValue = " " + tab.text + " ";
}

function igtab_setImage(tab, state, url)
{
	tab.images[state] = url;
	igtab_paint(tab, false);
	igtab_change(tab.control, tab.index + 1, 5 + state, url);
}

function igtab_hover(tab, over, e)
{
	var ctl = tab.control;
	if (!ctl.enabled || !tab.enabled || ctl.selected == tab.index)
		return;
	if (!ctl.noHover || (tab.classes & 2) != 0 || tab.images[1])
		igtab_paint(tab, over);
	igtab_fire(ctl, over ? 4 : 3, tab, e);
}

// Selects a tab: BeforeSelectedTabChange can cancel; then the tabs, panes and hidden field
// change, AfterSelectedTabChange runs, and the page posts back when the control asks for it.
function igtab_select(ctl, index, e)
{
	var tab = ctl.Tabs[index];
	if (tab == null || !tab.visible || !tab.enabled || !ctl.enabled || index == ctl.selected)
		return;
	var evnt = igtab_fire(ctl, 1, tab, e);
	if (evnt != null && evnt.cancel)
		return;
	var old = ctl.Tabs[ctl.selected];
	ctl.selected = index;
	if (old != null)
	{
		igtab_paint(old, false);
		igtab_display(old.pane, false);
		igtab_display(old.frame, false);
	}
	igtab_paint(tab, false);
	if (tab.frame != null && tab.targetUrl.length > 0 && tab.frame.src.indexOf(tab.targetUrl) < 0)
		tab.frame.src = tab.targetUrl;
	igtab_display(tab.pane, true);
	igtab_display(tab.frame, true);
	igtab_display(document.getElementById(ctl.id + "_empty"), tab.pane == null && tab.frame == null);
	if (ctl.content != null)
		ctl.content.style.backgroundColor = tab.backColor.length > 0 ? tab.backColor : ctl.backColor;
	igtab_write(ctl);
	igtab_fire(ctl, 0, tab, e);
	if (ctl.postBack || (evnt != null && evnt.needPostBack))
	{
		if (typeof __doPostBack == "function")
			__doPostBack(ctl.uniqueId, "" + index);
		else if (ctl.input != null && ctl.input.form != null)
			ctl.input.form.submit();
	}
}

// Keeps the latest value of each changed property; tab number 0 is the control itself.
function igtab_change(ctl, tabNumber, prop, value)
{
	var props = ctl.changes[tabNumber];
	if (props == null)
		props = ctl.changes[tabNumber] = new Object();
	props[prop] = value;
	igtab_write(ctl);
}

// The hidden field: the selected index, then a record a changed tab, the tab number first and
// then property number and value pairs, records split by \x01 and their fields by \x02.
function igtab_write(ctl)
{
	if (ctl.input == null)
		return;
	var value = "" + ctl.selected;
	for (var tabNumber in ctl.changes)
	{
		value += "\x01" + tabNumber;
		var props = ctl.changes[tabNumber];
		for (var prop in props)
			value += "\x02" + prop + "\x02" + props[prop];
	}
	ctl.input.value = value;
}

// Calls the page function named for an event: 0 AfterSelectedTabChange, 1
// BeforeSelectedTabChange, 2 InitializeTabs, 3 MouseOut, 4 MouseOver. Returns the event object.
function igtab_fire(ctl, which, tab, e)
{
	var name = ctl.events[which];
	if (name == null || name.length == 0)
		return null;
	var f = window[name];
	if (typeof f != "function")
		return null;
	var evnt = new Object();
	evnt.cancel = false;
	evnt.needPostBack = false;
	evnt.event = e;
	if (which == 2)
		f(ctl);
	else
		f(ctl, tab, evnt);
	return evnt;
}
