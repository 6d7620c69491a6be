#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_DBInformation_DBInformation), @"mvc.1.0.view", @"/Views/DBInformation/DBInformation.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    #line default
    using System;
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"7119fa77838658a466cbd082fb1104fe842b42c7f3fe51e380678d4392259842", @"/Views/DBInformation/DBInformation.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bd102c3d280477acfab3f4000803dda0b3d3617ec5a90a4d217963faa168a109", @"/Views/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/DBInformation/DBInformation.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_DBInformation_DBInformation : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("type", "text/javascript", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #line hidden
        #pragma warning disable 0649
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        #pragma warning restore 0649
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        #pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper;
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
            ViewData["Title"] = "DBInformation";
            WriteLiteral(@"
<br />
<h2> კოდექსი 365 მონაცმებთა ბაზა</h2>

<div class=""container-fluid"">

    <br />
    <!-- Content Row -->
    <div class=""row"">

        <div class=""col-5"">
            <div class=""card border-primary shadow"">
                <div class=""card-body"">
                    <div class=""row no-gutters align-items-center"">
                        <div class=""row"">

                            <div class=""col-12"">
                                <div class=""row"">
                                    <div class=""col-auto"">
                                        <div style=""align-content:center; text-align:center"">
                                            <div> <a class=""fas fa-database fa-2x text-gray-300 align-items-center"" style=""cursor:pointer; text-align:center"" onclick=""CheckConnection();""></a> </div>
                                        </div>
                                    </div>
                                    <div class=""col-auto"">

                                        <div class=""text-xs font-weight-bold text-primary mb-1"">Database </div>


                                    </div>
                                    <div class=""col-auto"">
                                        <div class=""float-end"" id=""ConnectinStatus"">
                                            <div class=""h5 mb-0 font-weight-bold text-gray-800""><i class=""fas fa-check-circle text-success""> </i> Connected</div>
                                        </div>
                                    </div>
                                </div>

                            </div>


                            <br />

                            <div class=""col-12"" style=""margin-top:0.8rem"">
                                <div class=""col-auto"">
                                    <div class=""text font-weight-bold text-primary mb-1""><strong>Postgres</strong>  </div>


                                    <div id=""PostgresVersion"">
                                        Postgres_Version
                                    </div>

                                    <div id=""PostgresPort"">
                                        Postgres_Port
                                    </div>

                                    <div id=""codexdbsize"">
                                        Codex_DBSize
                                    </div>

                                    <div id=""PostgressDataDir"">
                                        Data_Directory
                                    </div>
                             

                                </div>

                            </div>
                        </div>
                        <div id=""ConnectionStatusError"">
                        </div>
                    </div>

                </div>
            </div>

        </div>


        <div class=""col-7"">
            <div class=""card border-secondary shadow"">
                <div class=""card-body"">
                    <div class=""row no-gutters align-items-center"">
                        <div class=""row"">

                            <div class=""col-12"">
                                <div class=""row"">
                                    <div class=""col-auto"">
                                        <div style=""align-content:center; text-align:center"">
                                            <div> <a class=""fas fa-database fa-2x text-gray-300 align-items-center"" style=""cursor:pointer; text-align:center"" onclick=""CheckConnection();""></a> </div>
                                        </div>
                                    </div>
                                    <div class=""col-auto"">
                                        <div class=""text-xs font-weight-bold text-primary text-uppercase mb-1"">კოდექსი 365 </div>
                                    </div>
                                </div>

                            </div>



                            <div class=""col-12"" style=""margin-top:0.8rem"">
                                <div class=""col-auto"">
                                    <div id=""LastUpdate"">
                                        ბოლო განახლება : YYYY-MM-DD
                                    </div>
                                    <br />
                                    <table class=""table table-striped"">
                                        <thead>
                                            <tr>
                                                <th></th>
                                                <th>ბაზა</th>
                                                <th>ისტორია</th>
                                            </tr>
                                        </thead>
                                        <tbody>
                                            <tr>
                                                <td>კოდექსი 365</td>
                                                <td id=""codexmain"">Loading ...</td>
                                                <td id=""codexhist"">Loading ...</td>
                                            </tr>
                                            <tr>
                                                <td>კოდიფიცირებული 365</td>
                                                <td id=""cglmain"">Loading ...</td>
                                                <td id=""cglhist"">Loading ...</td>
                                            </tr>
                                            <tr>
                                                <td>ხელშეკრულებები 365</td>
                                                <td id=""icgmain"">Loading ...</td>
                                                <td id=""icghist"">Loading ...</td>
                                            </tr>
                                        </tbody>
                                    </table>
                                    

                                </div>

                            </div>
                        </div>
                        
                    </div>

                </div>
            </div>

        </div>
    </div>

");
            WriteLiteral("</div>\r\n\r\n\r\n");
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n");
                await Html.RenderPartialAsync("_ValidationScriptsPartial");
                WriteLiteral("\r\n    ");
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "7119fa77838658a466cbd082fb1104fe842b42c7f3fe51e380678d439225984211200", async() => {
                    WriteLiteral(@"

        var months = [""იანვარი"", ""თებერვალი"", ""მარტი"", ""აპრილი"", ""მაისი"", ""ივნისი"", ""ივლისი"", ""აგვისტო"", ""სექტემბერი"", ""ოქტომბერი"", ""ნოემბერი"", ""დეკემბერი""];

        var InformationDiv = function (tag, state, Header, data) {
            console.log(tag);
            if (state == ""ok"")
                document.getElementById(tag).innerHTML = '<div> <span class=""h6 mb-0 font-weight-bold text-gray-800""> ' + Header + ' : </span> <span class=""h6 mb-0 text-gray-800"">' + data + ' </span> </div>';
            else if (state == ""err"")
                document.getElementById(tag).innerHTML = '<div class=""h6 mb-0 font-weight-bold text-danger""> <i class=""fas fa-times-circle text-danger""> </i> ' + Header + ' : ' + data + ' </div>';
            else document.getElementById(tag).innerHTML = '<div class=""h6 mb-0 font-weight-bold text-gray-800""><img src=""/img/spin1.gif"" style=""height:24pt; width:24pt"" /> ' + Header + ': Loading ... </div>';
        };

        var InformationTableCell = function (tag, stat" +
                    @"e, data) {
            console.log(tag);
            if (state == ""ok"")
                document.getElementById(tag).innerHTML = '<div> <span class=""h6 mb-0 font-weight-bold text-gray-800""> </span> <span class=""h6 mb-0 text-gray-800"">' + data + ' </span> </div>';
            else if (state == ""err"")
                document.getElementById(tag).innerHTML = '<div class=""h6 mb-0 font-weight-bold text-danger""> <i class=""fas fa-times-circle text-danger""> </i> ' + data + ' </div>';
            else document.getElementById(tag).innerHTML = '<div class=""h6 mb-0 font-weight-bold text-gray-800""><img src=""/img/spin1.gif"" style=""height:24pt; width:24pt"" /> Loading ... </div>';
        };

        var GetDBInfoData = function (Uri, tag, Header) {

            //var serviceURL = '/information/db/size';

            InformationDiv(tag, ""spinning"", Header, '');


            $.ajax({
                type: ""GET"",
                url: Uri,
                contentType: ""application/json; charset=utf-8"",
   ");
                    WriteLiteral(@"             dataType: ""text"",
                success: successFunc,
                error: errorFunc
            });

            function successFunc(result, status) {
                console.log(result);
                if (result) {
                    {
                        
                        InformationDiv(tag, ""ok"", Header, result);
                        return;
                    }
                }
            }

            function errorFunc(errorclass) {

                InformationDiv(tag, ""err"", Header, 'Http code: ' + errorclass.status);
                console.log(errorclass);
            }
        };


        var GetDBMainInfoData = function () {

            var serviceURL = '/information/db/querymaindbstate';

            InformationTableCell('codexmain', 'spin', '');
            InformationTableCell('cglmain', 'spin', '');
            InformationTableCell('icgmain', 'spin', '');

            InformationTableCell('codexhist', 'spin', '');
            InformationT" +
                    @"ableCell('cglhist', 'spin', '');
            InformationTableCell('icghist', 'spin', '');

            $.ajax({
                type: ""GET"",
                url: serviceURL,
                contentType: ""application/json; charset=utf-8"",
                dataType: ""json"",
                success: successFunc,
                error: errorFunc
            });

            function successFunc(result, status) {
                console.log(result);
                if (result) {
                    {
                        
                        InformationTableCell('codexmain', 'ok', result.codex_Main_DocumentCount);
                        InformationTableCell('cglmain', 'ok', result.cgL_Main_DocumentCount);
                        InformationTableCell('icgmain', 'ok', result.dradeVo_Main_DocumentCount);

                        //InformationTableCell('codexhist', 'ok', result.codex_History_DocumentCount + result.codex_Archive_DocumentCount );
                        //InformationTableCell('cglhist', 'ok', result.cgL_History_DocumentCount + result.cgL_Archive_DocumentCount);
                        //" +
                    @"InformationTableCell('icghist', 'ok', result.dradeVo_History_DocumentCount + result.dradeVo_Archive_DocumentCount);

                        InformationTableCell('codexhist', 'ok', result.codex_History_DocumentCount);
                        InformationTableCell('cglhist', 'ok', result.cgL_History_DocumentCount);
                        InformationTableCell('icghist', 'ok', result.dradeVo_History_DocumentCount);


                        var ldate = new Date(result.xDataBaseState);


                        var lastupdate = ldate.getDate() + ' ' + months[ldate.getMonth()] + ' ' + (ldate.getYear() + 1900);

                        InformationTableCell('LastUpdate', 'ok', 'ბოლო განახლება: ' + lastupdate);
                        
                        return;
                    }
                }
            }

            function errorFunc(errorclass) {

                InformationTableCell('codexmain', ""err"", 'Http code: ' + errorclass.status);
                InformationTableCell('cglmain', ""err"", 'Http code: ' + errorclass.status);
                InformationTableCell('icgmain', ""err"", 'Http code: ' + errorclass.status);
                InformationTableCell('codexhist', ""err"", 'Http code: ' + errorclass.status);
                InformationTableCell('cglhist', ""err"", 'Http code: ' + errorclass.status);
                InformationTableCell('icghist', ""err"", 'Http code: ' + errorclass.status);
      

                console.log(errorclass);
            }
        };

        


        $(document).ready(function () {
            GetDBInfoData('/information/db/pg/version', ""PostgresVersion"", 'Version');
            GetDBInfoData('/information/db/pg/port', ""PostgresPort"", 'Port');


            GetDBInfoData('/information/db/size', ""codexdbsize"", 'Database Size');
            GetDBInfoData('/information/db/pg/datadir', ""PostgressDataDir"", 'Data Dir');

            GetDBInfoData('/information/db/pg/datadir', ""PostgressDataDir"", 'Data Dir');

            GetDBMainInfoData();
            //codexmain
            
            //[Route(""codex365/db/main/count"")]
        });
    ");
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper.Type = (string)__tagHelperAttribute_0.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n\r\n");
            }
            );
            WriteLiteral("\r\n\r\n");
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
