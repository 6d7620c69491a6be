/*
 * Serves a page for editing three lists of server URLs (update, license and data), kept in the
 * browser and saved one list at a time through JSON endpoints under /configuration/codexservers.
 * ExecuteAsync writes the static markup in literal chunks and defines a Scripts section. That
 * section renders the validation scripts partial and then a script element, passed through the
 * script tag helper, whose code runs the page. On document ready the script fetches all three
 * lists into arrays that its add, remove, render and save functions share. An ActiveTab value,
 * changed by tab clicks, picks which array add, remove and save act on.
 */
#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_CodexServersConfiguration_CodexServersConfiguration), @"mvc.1.0.view", @"/Views/CodexServersConfiguration/CodexServersConfiguration.cshtml")]

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using LanbeTra;
    using Microsoft.AspNetCore;
    using Microsoft.Extensions.Caching.Distributed;

    /// <summary>
    /// These attributes record SHA-256 hashes of the view source and of _ViewImports, and the
    /// identifier names the view path; with the assembly attribute above they let the Razor hosting
    /// layer match this class to its .cshtml file.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"4da03ba22006360a603ad0da2d94162c3a92220c9246deb8f3ffea7e591ea0e4", @"/Views/CodexServersConfiguration/CodexServersConfiguration.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bd102c3d280477acfab3f4000803dda0b3d3617ec5a90a4d217963faa168a109", @"/Views/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/CodexServersConfiguration/CodexServersConfiguration.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_CodexServersConfiguration_CodexServersConfiguration : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        /// <summary>
        /// Static and read-only because the same type="text/javascript" attribute goes on the
        /// script element on every render; the Scripts section also copies its value into the tag
        /// helper's Type property.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("type", "text/javascript", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Holds the context of the tag helper element currently open; it is assigned by the scope
        /// manager's Begin and replaced by what End returns, so Add, AddTagHelperAttribute and
        /// Output must be used between those two calls.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// Runs the tag helpers registered in an execution context; here it runs only the script
        /// tag helper, once each time the Scripts section renders.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private string __tagHelperStringValueBuffer;
        /// <summary>
        /// Backing field for the lazily built scope manager; it stays null until the first tag
        /// helper element is opened.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Builds the scope manager on first use and hands it this page's
        /// StartTagHelperWritingScope and EndTagHelperWritingScope, so tag helper body output is
        /// captured through this page instance.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                // The null check makes creation happen once per page instance, so Begin and End
                // pair up on the same manager object.
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// Set to a fresh ScriptTagHelper through CreateTagHelper each time the Scripts section
        /// runs, before it is added to the execution context.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// Writes the page body top to bottom, then registers the Scripts section. The body itself
        /// awaits nothing, which is why warning 1998 is turned off around it; the only awaits sit
        /// inside the section delegate, which runs when the layout renders that section, not during
        /// this method.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
            // Set before any layout output, so the layout, which renders after this body, can read
            // the title from ViewData.
            ViewData["Title"] = "LiveServersConfig";
            WriteLiteral("\r\n<br />\r\n    <div class=\"container-fluid\">\r\n        <h2>კოდექს სერვერები </h2>\r\n        <h4> კავშირის კონფიგურირება დაკავშირება</h4>\r\n        <hr />\r\n\r\n        <div class=\"col-12\" > \r\n\r\n            <div class=\"card border-success border-2 col-10\" style=\"margin-bottom:0.8rem\">\r\n                <div class=\"card-header\" id=\"connectionstatus\">\r\n\r\n                </div>\r\n                <div class=\"card-body\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-1\">\r\n                            <i class=\"fas fa-globe fa-2x text-gray-300\"></i>\r\n                        </div>\r\n\r\n                        <div class=\"col-9\">\r\n                            <div class=\"row\">\r\n                                <div class=\"input-group input-group-sm\" data-bs-toggle=\"tooltip\" data-bs-placement=\"top\">\r\n                                    <span class=\"input-group-text\">ახალი URL </span>\r\n                                    <input class=\"form-control\" id=\"codexserver\"  />\r\n                                    <butt" +
                "on class=\"btn btn-outline-secondary\" onclick=\"check_connectiontoserver();\">  <i class=\"fa fa-globe\"></i> Test </button>\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"row\">\r\n                                <div class=\"checkbox\">\r\n                                    <label><input name=\"httpcheckbox\" type=\"checkbox\" value=\"true\" checked=\"checked\"> ახალი სერვერი უნდა იყოს https პროტოკოლით </label>\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n\r\n\r\n                        <div class=\"col-2\" id=\"generatebutton\">\r\n                            <button type=\"button\" class=\"btn btn-sm btn-primary\" onclick=\"AddtoListButton();\">  დამატება </button>\r\n                        </div>\r\n\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n\r\n            <div class=\"col-10\" style=\"margin-bottom:0.8rem\">\r\n                <div id=\"connectionException\">\r\n");
            // Closes #connectionException, which each request clears first and fills with
            // get_error_panel's card on failure. check_connectiontoserver shows the spinner and
            // sends the box's value as the URL query parameter to
            // /configuration/codexservers/tryconnecttoupdate. It shows Connected when
            // result.connected is true; otherwise it shows Not Connected and an error panel built
            // from errorMessage and extendedErrorMessage. An empty response leaves the spinner.
            // The pill's onclick passes its own id to tabchange, and AddtoList, RemoveFromList and
            // save_configuration compare ActiveTab against that exact id string.
            WriteLiteral(@"
                </div>
            </div>
         

            <div class=""row"" style=""margin-top:1rem""> 
                <ul class=""nav nav-pills mb-3"" id=""pills-tab"" role=""tablist"">
                    <li class=""nav-item"">
                        <a class=""nav-link active"" id=""pills-updateservers-tab"" 
                           data-bs-toggle=""pill"" href=""#pills-updateservers"" 
                           role=""tab"" aria-controls=""pills-updateservers"" aria-selected=""true"" 
                           onclick=""tabchange(this.id)"">Update Servers</a>
                    </li>
                </ul>
                <div class=""tab-content"" id=""pills-tabContent"">
                    <div class=""tab-pane show active"" id=""pills-updateservers"" role=""tabpanel"">

                        <div class=""card border-secondary shadow"" >
                            <div class=""card-header"">
                                Update Servers:
                            </div>
                            <div cl");
            // #serverlist starts with a Loading item that RenderServes overwrites. RenderServes
            // rebuilds all three lists from their arrays on every call, escaping each URL both as
            // text and inside data-url. The remove badge reads data-url back with getAttribute,
            // which yields the unescaped string, so RemoveFromList gets the array value itself,
            // finds it with indexOf in the active tab's array and splices it out; a value not
            // found changes nothing. The save button only opens #saveModal; saving happens from
            // the modal.
            WriteLiteral(@"ass=""card-body"">
                                <div class=""row"">
                                    <div class=""col-md-12"">
                                            <ul class=""list-group"" id=""serverlist"">
                                                <li class=""list-group-item list-group-item-action d-flex justify-content-between align-items-center"" data-bs-toggle=""list""> Loading ... </li>
                                            </ul>
                                    </div>

                                </div>
                                <div class=""row"" style=""margin-top:0.7rem"">
                                    <div class=""col-md-10"">
                                            <button type=""button"" class=""btn btn-sm btn-secondary"" data-bs-toggle=""modal"" data-bs-target=""#saveModal"">  ჩაწერა </button>
                                    </div>

                                </div>
                            </div>


                        </div>

            ");
            // License servers pane. Its #licenseserverlist is drawn by RenderServes from
            // licenseserverlist, which get_codexservers('license') replaces on load. The pane
            // starts hidden, without show or active.
            WriteLiteral(@"        </div>

                    <div class=""tab-pane fade"" id=""pills-licenseservers"" role=""tabpanel"" aria-labelledby=""pills-licenseservers-tab"">

                        <div class=""tab-pane fade show active"" id=""pills-updateservers"" role=""tabpanel"">

                            <div class=""card border-success col-10"" style=""margin-bottom:0.8rem"">

                                <div class=""card-body"">
                                    <div class=""card-header"">
                                        License Servers:
                                    </div>
                                    <div class=""row"">
                                        <div class=""col-md-12"">
                                                

                                                <ul class=""list-group"" id=""licenseserverlist"">
                                                    <li class=""list-group-item list-group-item-action d-flex justify-content-between align-items-center"" data-bs-toggle=""list""> Loading ... </li>
                                    ");
            // This save button also opens the shared #saveModal, so confirming saves whichever
            // list ActiveTab selects at that moment.
            WriteLiteral(@"            </ul>

                                            
                                        </div>

                                    </div>
                                    <div class=""row"">
                                        <div class=""col-md-10"">
                                                <button type=""button"" class=""btn btn-secondary"" data-bs-toggle=""modal"" data-bs-target=""#saveModal"">  ჩაწერა </button>
                                        </div>

                                    </div>
                                </div>


                            </div>
                        </div>

                    </div>

                    <div class=""tab-pane fade"" id=""pills-dataservers"" role=""tabpanel"" aria-labelledby=""pills-dataservers-tab"">

                        <div class=""tab-pane fade show active"" id=""pills-updateservers"" role=""tabpanel"">

                            <di");
            // Data servers pane. RenderServes draws #dataserverlist from dataserverlist once
            // get_codexservers('data') has replaced that array.
            WriteLiteral(@"v class=""card border-danger col-10"" style=""margin-bottom:0.8rem"">

                                <div class=""card-body"">
                                    <div class=""card-header"">
                                        Data Servers:
                                    </div>
                                    <div class=""row"">
                                        <div class=""col-md-12"">
                                                <ul class=""list-group"" id=""dataserverlist"">
                                                    <li class=""list-group-item list-group-item-action d-flex justify-content-between align-items-center"" data-bs-toggle=""list""> Loading ... </li>
                                                </ul>
                                        </div>

                                    </div>
                                    <div class=""row"">
                                        <div class=""col-md-10"">
                                                <button type=""bu");
            // #alert receives showalert's output: a success alert for 'OK', a failure alert for
            // 'ERR', and empty content for anything else. #saveModal is the single modal behind
            // all three save buttons.
            WriteLiteral(@"tton"" class=""btn btn-secondary"" data-bs-toggle=""modal"" data-bs-target=""#saveModal"">  ჩაწერა </button> 
                                        </div>

                                    </div>
                                </div>


                            </div>
                        </div>

                    </div>
                </div>
            </div>



    <div class=""row"">
            <div class=""col-10"">
                <div id=""alert"">

                </div>
            </div>
     </div>




        <!-- The Modal -->
        <div class=""modal"" id=""saveModal"">
            <div class=""modal-dialog"">
                <div class=""modal-content"">

                    <!-- Modal Header -->
                    <div class=""modal-header"">
                        
                        <button type=""button"" class=""close"" data-bs-dismiss=""modal"">&times;</button>
                    </div>

                    <!-- Modal body -->
                    <div cl");
            // Both footer buttons dismiss the modal; only the primary one also calls
            // save_configuration. That function picks the array and path by ActiveTab: for example
            // 'pills-licenseservers-tab' posts licenseserverlist as a JSON array to
            // /configuration/codexservers/license/save. A response equal to true shows 'OK'. A
            // response of false fails the outer if (result), so the alert is left as it was. Any
            // other truthy value not loosely equal to true shows 'ERR'. A failed request puts its
            // HTTP status into #connectionException.
            WriteLiteral(@"ass=""modal-body"">
                        კონფიგურაციის ჩაწერა
                    </div>

                    <!-- Modal footer -->
                    <div class=""modal-footer"">
                        <button type=""button"" class=""btn btn-primary"" data-bs-dismiss=""modal"" onclick=""save_configuration();"">ჩაწერა</button>
                        <button type=""button"" class=""btn btn-danger"" data-bs-dismiss=""modal"">დახურვა</button>
                    </div>

                </div>
            </div>
        </div>


    </div>


");
            // Registers the Scripts section; the delegate runs only when the layout renders this
            // section, so what it writes appears where the layout places it. The script calls $
            // and $.ajax, so jQuery must already be loaded when this output runs.
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n");
                // Renders the _ValidationScriptsPartial view ahead of the page's own script
                // element.
                await Html.RenderPartialAsync("_ValidationScriptsPartial");
                WriteLiteral("\r\n\r\n");
                // Opens the script element as a tag helper scope. The long string is a unique id
                // for this element in this view, and the async lambda writes the element's body;
                // the lambda runs when the content is asked for, not at this call.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "4da03ba22006360a603ad0da2d94162c3a92220c9246deb8f3ffea7e591ea0e414003", async() => {
                    // The three arrays each start with one Loading string. Functions are var
                    // assignments and exist only once their line has run. set_connected_status,
                    // ActiveTab and showalert are assigned below the ready handler; this works
                    // because that handler and the click and AJAX callbacks run after the whole
                    // block has executed. On ready, get_codexservers runs for update, license and
                    // data in parallel, and each success replaces one array and redraws all three
                    // lists. escapeHtml replaces & first, so entities added later are not escaped
                    // again: a<b&"c becomes a&lt;b&amp;&quot;c.
                    WriteLiteral("\r\n\r\n        var serverlistdata = [\r\n            ` <li class=\"list-group-item list-group-item-action d-flex justify-content-between align-items-center\" data-bs-toggle=\"list\"> Loading ... </li> `\r\n        ];\r\n\r\n        var licenseserverlist = [\r\n            ` <li class=\"list-group-item list-group-item-action d-flex justify-content-between align-items-center\" data-bs-toggle=\"list\"> Loading ... </li> `\r\n        ];\r\n\r\n        var dataserverlist = [\r\n            ` <li class=\"list-group-item list-group-item-action d-flex justify-content-between align-items-center\" data-bs-toggle=\"list\"> Loading ... </li> `\r\n        ];\r\n\r\n\r\n\r\n\r\n\r\n        var escapeHtml = function (s) {\r\n            return String(s).replace(/&/g, \'&amp;\').replace(/</g, \'&lt;\').replace(/>/g, \'&gt;\').replace(/\"/g, \'&quot;\').replace(/\'/g, \'&#39;\');\r\n        }\r\n\r\n        var RenderServes = function()\r\n        {\r\n            var html = \'\';\r\n\r\n\r\n            for (i = 0; i < serverlistdata.length; i++) {\r\n                html = html + ` <li class=\"list-group-item list-group-item-action d-flex justify-content-between align-items-center\" data-bs-toggle=\"list\"> ${escapeHtml(serverlistdata[i])} <span class=\"" +
                    "badge bg-danger badge-pill\" style=\"cursor:pointer;\" data-url=\"${escapeHtml(serverlistdata[i])}\" onclick=\"RemoveFromList(this.getAttribute(\'data-url\'))\" >remove</span></li> `;\r\n            }\r\n            document.getElementById(\"serverlist\").innerHTML = html;\r\n\r\n            html = \'\';\r\n            for (i = 0; i < licenseserverlist.length; i++) {\r\n                html = html + ` <li class=\"list-group-item list-group-item-action d-flex justify-content-between align-items-center\" data-bs-toggle=\"list\"> ${escapeHtml(licenseserverlist[i])} <span class=\"badge bg-danger badge-pill\" style=\"cursor:pointer;\" data-url=\"${escapeHtml(licenseserverlist[i])}\" onclick=\"RemoveFromList(this.getAttribute(\'data-url\'))\" >remove</span></li> `;\r\n            }\r\n            document.getElementById(\"licenseserverlist\").innerHTML = html;\r\n\r\n            html = \'\';\r\n            for (i = 0; i < dataserverlist.length; i++) {\r\n                html = html + ` <li class=\"list-group-item list-group-item-action d-flex justify-content-between align-items-center\" data-bs-toggle=\"list\"> ${escapeHtml(dataserverlist[i])} <span class=\"badge bg-danger badge-pill\" style=\"cursor:p" +
                    "ointer;\" data-url=\"${escapeHtml(dataserverlist[i])}\" onclick=\"RemoveFromList(this.getAttribute(\'data-url\'))\" >remove</span></li> `;\r\n            }\r\n            document.getElementById(\"dataserverlist\").innerHTML = html;\r\n            //serverlist.innerHTML = html;\r\n        }\r\n\r\n    var AddtoListButton = function () {\r\n         var url = document.getElementById(\"codexserver\").value;\r\n                                            AddtoList(url);\r\n        }\r\n\r\n        var AddtoList = function (stringurl) {\r\n\r\n            atLeastOneIsChecked = $(\'input[name=\"httpcheckbox\"]:checked\').length > 0;\r\n            var result = false;\r\n            if (atLeastOneIsChecked == true) {\r\n                if (stringurl.length > 10) {\r\n                    if (stringurl.substring(0, 8).toLowerCase() == \"https://\") result = true;\r\n                }\r\n            }\r\n            else {\r\n                if (stringurl.length > 10) {\r\n                    if (stringurl.substring(0, 7).toLowerCase() == \"http://\") result = true;\r\n                    if (stringurl.sub" +
                    "string(0, 8).toLowerCase() == \"https://\") result = true;\r\n                }\r\n            }\r\n\r\n            if (result == false) {\r\n                alert(\"Invalid URL\");\r\n                return\r\n            }\r\n\r\n            if (ActiveTab == \'pills-updateservers-tab\') {\r\n\r\n                if (serverlistdata.indexOf(stringurl.toLowerCase()) < 0) {\r\n                    serverlistdata.push(stringurl.toLowerCase());\r\n                    RenderServes();\r\n                    return;\r\n                }\r\n            }\r\n            \r\n            if (ActiveTab == \'pills-licenseservers-tab\') {\r\n\r\n                if (licenseserverlist.indexOf(stringurl.toLowerCase()) < 0) {\r\n                    licenseserverlist.push(stringurl.toLowerCase());\r\n                    RenderServes();\r\n                    return;\r\n                }\r\n            }\r\n\r\n            if (ActiveTab == \'pills-dataservers-tab\') {\r\n\r\n                if (dataserverlist.indexOf(stringurl.toLowerCase()) < 0) {\r\n      " +
                    "              dataserverlist.push(stringurl.toLowerCase());\r\n                    RenderServes();\r\n                    return;\r\n                }\r\n            }\r\n\r\n\r\n\r\n        }\r\n\r\n    var RemoveFromList = function (string) {\r\n\r\n        console.log(ActiveTab);\r\n        console.log(string);\r\n        if (ActiveTab == \'pills-updateservers-tab\') {\r\n                var index = serverlistdata.indexOf(string);\r\n                if (index >= 0) {\r\n                    serverlistdata.splice(index, 1);\r\n                    RenderServes();\r\n                    return;\r\n                }\r\n            }\r\n\r\n\r\n        if (ActiveTab == \'pills-licenseservers-tab\') {\r\n                var index = licenseserverlist.indexOf(string);\r\n                if (index >= 0) {\r\n                    licenseserverlist.splice(index, 1);\r\n                    RenderServes();\r\n                    return;\r\n                }\r\n            }\r\n\r\n\r\n        if (ActiveTab == \'pills-dataservers-tab\') {\r\n                var index = dataserverlist.indexOf(string);\r\n                if (index >= 0) {\r\n             " +
                    "       dataserverlist.splice(index, 1);\r\n                    RenderServes();\r\n                    return;\r\n                }\r\n            }\r\n\r\n\r\n        }\r\n\r\n        var get_error_panel = function (message, extendedmessage) {\r\n            var r =\r\n\r\n                \'<div class=\"card border-danger shadow col-10\" style=\"margin-top:0.8rem\"> \' +\r\n                \'        <div class=\"card-header\"> \' +\r\n                \'                <div class=\"h5 mb-0 font-weight-bold text-danger\">\' + escapeHtml(message) + \'</div> \' +\r\n                \'        </div> \' +\r\n                \'        <div class=\"card-body\"> \' +\r\n                \'            <div class=\"row\"> \' +\r\n                \'                    <div class=\"h5 mb-0 font-weight-bold text-danger\">\' + escapeHtml(extendedmessage) + \'</div> \' +\r\n                \'            </div> \' +\r\n                \'        </div> \' +\r\n                \'   </div>   \';\r\n\r\n            return r;\r\n\r\n        }\r\n\r\n\r\n\r\n        var check_co" +
                    "nnectiontoserver = function () {\r\n\r\n            var serviceURL = \'/configuration/codexservers/tryconnecttoupdate\';\r\n\r\n            document.getElementById(\"connectionException\").innerHTML = \"\";\r\n            //document.getElementById(\"connectionbuttonstatus\").innerHTML = get_spinning_icon();\r\n            //showalert(\'empty\');\r\n\r\n            vurl = document.getElementById(\"codexserver\").value;\r\n            //savebutton(false);\r\n            set_connected_status(\'spinning\');\r\n\r\n\r\n            $.ajax({\r\n                type: \"GET\",\r\n                url: serviceURL,\r\n                data: {\r\n                    URL: vurl\r\n                },\r\n                contentType: \"application/json; charset=utf-8\",\r\n                dataType: \"json\",\r\n                success: successFunc,\r\n                error: errorFunc,\r\n            });\r\n\r\n            function successFunc(result, status) {\r\n                if (result) {\r\n                    if (result.connected == true) {\r\n                        document.getElementById(\"connectionException\")." +
                    "innerHTML = \"\";\r\n                        //document.getElementById(\"connectionbuttonstatus\").innerHTML = get_connected_icon();\r\n                        //savebutton(true);\r\n                        //getbuttonsback();\r\n                        set_connected_status(\'connected\');\r\n                        return;\r\n                    }\r\n                    else {\r\n\r\n                        //document.getElementById(\"connectionbuttonstatus\").innerHTML = get_disconnected_icon();\r\n\r\n\r\n                        document.getElementById(\"connectionException\").innerHTML = get_error_panel(result.errorMessage, result.extendedErrorMessage);\r\n                        set_connected_status(\'notconnected\');\r\n                        return;\r\n\r\n                    }\r\n                }\r\n\r\n            }\r\n\r\n\r\n            function errorFunc(error) {\r\n                document.getElementById(\"connectionException\").innerHTML = get_error_panel(error.status);\r\n                set_connected_status(\'notconnected\');\r\n\r\n                console.log(error);\r\n            }\r\n        };\r\n\r\n        /" +
                    "/********************************************************************************************************\r\n\r\n        var get_codexservers = function (serversgroup) {\r\n\r\n            var serviceURL = \'/configuration/codexservers/codexserverslist/\'+serversgroup;\r\n\r\n            document.getElementById(\"connectionException\").innerHTML = \"\";\r\n            //document.getElementById(\"connectionbuttonstatus\").innerHTML = get_spinning_icon();\r\n            //showalert(\'empty\');\r\n\r\n            set_connected_status(\'\');\r\n            //savebutton(false);\r\n\r\n\r\n            $.ajax({\r\n                type: \"GET\",\r\n                url: serviceURL,\r\n                data: {\r\n                },\r\n                contentType: \"application/json; charset=utf-8\",\r\n                dataType: \"json\",\r\n                success: successFunc,\r\n                error: errorFunc,\r\n            });\r\n\r\n\r\n            function successFunc(result, status) {\r\n                if (result) {\r\n                    if (serversgroup == \'update\') { serverlistdata = re" +
                    "sult; RenderServes(); }\r\n                    if (serversgroup == \'data\') { dataserverlist = result; RenderServes(); }\r\n                    if (serversgroup == \'license\') { licenseserverlist = result; RenderServes(); }\r\n\r\n\r\n                }\r\n\r\n            }\r\n\r\n\r\n            function errorFunc(error) {\r\n                document.getElementById(\"connectionException\").innerHTML = get_error_panel(error.status);\r\n                console.log(error);\r\n            }\r\n\r\n        }\r\n\r\n\r\n    var save_configuration = function () {\r\n\r\n        var serversgroup;\r\n        var datax;\r\n\r\n        if (ActiveTab == \'pills-updateservers-tab\') { datax = serverlistdata; serversgroup = \'update/save\'; }\r\n\r\n        if (ActiveTab == \'pills-licenseservers-tab\') { datax = licenseserverlist; serversgroup = \'license/save\'; }\r\n\r\n        if (ActiveTab == \'pills-dataservers-tab\') { datax = dataserverlist; serversgroup = \'data/save\'; }\r\n\r\n\r\n        var serviceURL = \'/configuration/codexservers/\' + serversgroup;\r\n\r\n        docume" +
                    "nt.getElementById(\"connectionException\").innerHTML = \"\";\r\n        set_connected_status(\'\');\r\n\r\n        console.log(serversgroup);\r\n\r\n        $.ajax({\r\n            type: \"POST\",\r\n            url: serviceURL,\r\n            data: JSON.stringify(datax) ,\r\n            contentType: \"application/json; charset=utf-8\",\r\n            dataType: \"json\",\r\n            success: successFunc,\r\n            error: errorFunc,\r\n        });\r\n\r\n\r\n        function successFunc(result, status) {\r\n            if (result) {\r\n                if (result == true)\r\n                    showalert(\'OK\');\r\n                else showalert(\'ERR\');\r\n            }\r\n\r\n        }\r\n\r\n\r\n        function errorFunc(error) {\r\n            document.getElementById(\"connectionException\").innerHTML = get_error_panel(error.status);\r\n            console.log(error);\r\n        }\r\n\r\n    }\r\n\r\n\r\n\r\n        //*****************************************************************************************" +
                    "***************\r\n\r\n        $(document).ready(function () {\r\n            get_codexservers(\'update\');\r\n            get_codexservers(\'license\');\r\n            get_codexservers(\'data\');\r\n            //RenderServes();\r\n            set_connected_status(\'\');\r\n        });\r\n\r\n\r\n        var set_connected_status = function (status) {\r\n            var r = \'\';\r\n            if (status == \"connected\")\r\n            {\r\n                r = \' <div class=\"h5 mb-0 font-weight-bold\"><i class=\"fas fa-check-circle text-success\"> </i> Connected</div>\';\r\n            }\r\n            else if (status == \"notconnected\")\r\n            {\r\n                r = \' <div class=\"h5 mb-0 font-weight-bold text-danger\"> <i class=\"fas fa-times-circle text-danger\"> </i> Not Connected ! </div>\';\r\n            }\r\n            else if (status == \"spinning\")\r\n            {\r\n                 r = \' <div class=\"h5 mb-0 font-weight-bold text-gray-800\"><img src=\"/img/spin1.gif\" style=\"height:24pt; width:24pt\" />Connecting ... </div>\'\r\n            }\r\n\r\n     " +
                    "       document.getElementById(\"connectionstatus\").innerHTML = r;\r\n        }\r\n\r\n        var functionLoadUpdateServers = function () {\r\n\r\n        }\r\n\r\n    var ActiveTab = \'pills-updateservers-tab\';\r\n\r\n    var tabchange = function (id) {\r\n        ActiveTab = id;\r\n    }\r\n\r\n    var showalert = function (alertstring) {\r\n\r\n        var r = \'\';\r\n\r\n        if (alertstring == \'OK\') {\r\n            r = \' <div class=\"alert alert-success\" style=\"margin-top:0.8rem\"> \' +\r\n                \' <strong> კონფიგურაცია </strong> ჩაწერილია \' +\r\n                \' </div> \';\r\n        }\r\n        else\r\n            if (alertstring == \'ERR\') {\r\n                r = \' <div class=\"alert alert-danger\" style=\"margin-top:0.8rem\"> \' +\r\n                    \' <strong> კონფიგურაციის </strong> ფაილში ჩაწერა არ ხერხდება \' +\r\n                    \' </div> \';\r\n            }\r\n            else { r = \'\'; }\r\n\r\n        document.getElementById(\"alert\").innerHTML = r;\r\n        return r;\r\n    }\r\n\r\n\r\n\r\n\r\n\r\n");
                }
                );
                // Creates the script tag helper, adds it to the open context and sets its Type
                // from the shared attribute.
                __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper.Type = (string)__tagHelperAttribute_0.Value;
                // Recording the attribute on the context as well keeps type="text/javascript" in
                // the rendered tag's attribute list.
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                // If the helper left the content untouched, SetOutputContentAsync runs the body
                // lambda and uses its text as the content, so the script is written as given.
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                // Writes the finished element: start tag, attributes, script body and end tag.
                Write(__tagHelperExecutionContext.Output);
                // End closes this element's scope and returns the enclosing context, if any, which
                // becomes the current one again.
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n\r\n");
            }
            );
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked RazorInject are filled from the request's services before ExecuteAsync
        /// runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// Html is what the Scripts section calls RenderPartialAsync on to include the validation
        /// scripts partial.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
