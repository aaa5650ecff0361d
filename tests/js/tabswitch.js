// Loads the test web app's page, rendered up-level by DhtmlRenderer, in jsdom with the client
// script the page registers (served from ig_common/), clicks the third tab, checks the panes,
// classes and hidden field, then renames the tab through its setter and posts the page back so
// RenderProps.OnPostBack applies the record. Usage: node tabswitch.js <page url>
const assert = require("node:assert");
const { JSDOM, ResourceLoader, VirtualConsole } = require("jsdom");
const agent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)";

async function main(url) {
	const dom = await JSDOM.fromURL(url, {
		runScripts: "dangerously",
		resources: new ResourceLoader({ userAgent: agent }),
		virtualConsole: new VirtualConsole()
	});
	const window = dom.window, document = window.document;
	await new Promise(done => window.addEventListener("load", done));
	const tabs = window.igtab_getTabById("tabs");
	assert.ok(tabs, "igtab_init ran");
	const div = i => document.getElementById("tabs_div" + i);
	assert.strictEqual(div(0).style.display, "");
	assert.strictEqual(div(1).style.display, "none");

	document.getElementById("tabstd1").click();
	assert.strictEqual(div(1).style.display, "");
	assert.strictEqual(div(0).style.display, "none");
	assert.strictEqual(document.getElementById("tabstd1").className, "tabs_s");
	assert.strictEqual(document.getElementById("tabstd0").className, "tabs_d");
	assert.strictEqual(document.getElementById("tabs").value, "1");

	tabs.Tabs[1].setText("Renamed");
	assert.strictEqual(document.getElementById("tabs").value, "1\x012\x022\x02Renamed");
	assert.match(document.getElementById("tabstd1").textContent, / Renamed /);

	const form = new window.URLSearchParams();
	for (const input of document.querySelectorAll("input"))
		form.append(input.name, input.value);
	const response = await fetch(url, { method: "POST", body: form.toString(), headers: { "User-Agent": agent, "Content-Type": "application/x-www-form-urlencoded" } });
	const page = await response.text();
	assert.match(page, /id="tabstd1"[^>]*> Renamed <\/td>/);
	assert.match(page, /;sel=1;/);
	console.log("client script: tab switched, record applied on postback");
}

main(process.argv[2]).catch(e => { console.error(e); process.exit(1); });
