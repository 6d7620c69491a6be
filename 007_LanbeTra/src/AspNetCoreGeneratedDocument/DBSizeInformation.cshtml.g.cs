#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_DBSizeInformation_DBSizeInformation), @"mvc.1.0.view", @"/Views/DBSizeInformation/DBSizeInformation.cshtml")]

namespace AspNetCoreGeneratedDocument
{
    #line default
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor.TagHelpers;
    #nullable restore
#line (1,2)-(3,6) "D:\Codex26.496\Codex365App\LanbeTra\Views\_ViewImports.cshtml"
using LanbeTra
#nullable disable
    ;
#line default
#line 20 "D:\Codex26.496\Codex365App\LanbeTra\Views\DBSizeInformation\DBSizeInformation.cshtml"
using Microsoft.AspNetCore.Mvc.Razor;

#line default
#line (5,2)-(6,53) "D:\Codex26.496\Codex365App\LanbeTra\Views\_ViewImports.cshtml"
using System.Text.Encodings.Web
#nullable disable
    ;
#nullable restore
#line default
#line default
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"5a548853e3ab6c96577df03afdc1bb11c019affbc500bbacb9fac6ac0382dfc6", @"/Views/DBSizeInformation/DBSizeInformation.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bd102c3d280477acfab3f4000803dda0b3d3617ec5a90a4d217963faa168a109", @"/Views/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/DBSizeInformation/DBSizeInformation.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_DBSizeInformation_DBSizeInformation : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
        #pragma warning disable 1998
        #nullable restore
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
#nullable restore
#line 22 "D:\Codex26.496\Codex365App\LanbeTra\Views\DBSizeInformation\DBSizeInformation.cshtml"
  
    ViewData["Title"] = "DBSizeInformation";

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
<h3> კოდექსი 365 მონაცმებთა ბაზაში დოკუმენტების ზომები</h3>

<div class=""container-fluid"">

    <br />
    <!-- Content Row -->
    <div class=""row"">
     
        
            <div class=""card border-secondary shadow"">
                <div class=""card-body"">

                    <div class=""row"">
                        <div class=""col-12"" style=""margin-top:0.8rem"">
                            <div class=""col-12"">
                                <div class=""row"">
                                    <div class=""col-auto"">
                                        <div style=""align-content:center; text-align:center"">
                                            <div> <a class=""fas fa-database fa-2x text-gray-300 align-items-center"" style=""cursor:pointer; text-align:center"" onclick=""CheckConnection();""></a> </div>
                                        </div>
                                    </div>
                                    <div class=""col-auto"">
                              ");
            WriteLiteral(@"          <div class=""dropdown"">
                                            <button class=""btn btn-outline-secondary dropdown-toggle"" type=""button"" id=""dropdownMenuButton"" data-toggle=""dropdown"" aria-haspopup=""true"" aria-expanded=""false"">
                                                Database Size in Bytes
                                            </button>
                                            <div class=""dropdown-menu"" aria-labelledby=""dropdownMenuButton"">
                                                <a class=""dropdown-item"" onclick=""selectionchange(0)"">In Bytes</a>
                                                <a class=""dropdown-item"" onclick=""selectionchange(1)"">In KB</a>
                                                <a class=""dropdown-item"" onclick=""selectionchange(2)"">In MB</a>
                                                <a class=""dropdown-item"" onclick=""selectionchange(3)"">In GB</a>
                                            </div>
                                      ");
            WriteLiteral(@"  </div>
                                    </div>
                                </div>

                            </div>
                        </div>
                    </div>

                    <div class=""row"">
                        <div class=""col-12"" style=""margin-top:0.8rem"">

                            <table class=""table table-striped"">
                                <thead style=""background-color: #154360;color:#FDFEFE "">
                                    <tr>
                                        <th><strong>კოდექსი 365</strong></th>
                                        <th>რაოდენობა</th>
                                        <th>Zip(RTF)</th>
                                        <th>PDF</th>
                                        <th>ISO</th>
                                        <th>XML</th>
                                        <th>PlainText</th>
                                        <th>Total</th>

                                    </tr>
");
            WriteLiteral(@"                                </thead>
                                <tbody>
                                    <tr>
                                        <td id=""codex_main_label""> მთავარი </td>
                                        <td id=""codex_main_quantity"">Loading ...</td>
                                        <td id=""codex_main_cds_size"">Loading ...</td>
                                        <td id=""codex_main_pdf_size"">Loading ...</td>
                                        <td id=""codex_main_iso_size"">Loading ...</td>
                                        <td id=""codex_main_xml_size"">Loading ...</td>
                                        <td id=""codex_main_plain_size"">Loading ...</td>
                                        <td id=""codex_main_total_size"">Loading ...</td>

                                    </tr>
                                    <tr>
                                        <td id=""codex_hist_label""> ისტორია </td>
                                  ");
            WriteLiteral(@"      <td id=""codex_hist_quantity"">Loading ...</td>
                                        <td id=""codex_hist_cds_size"">Loading ...</td>
                                        <td id=""codex_hist_pdf_size"">Loading ...</td>
                                        <td id=""codex_hist_iso_size"">Loading ...</td>
                                        <td id=""codex_hist_xml_size"">Loading ...</td>
                                        <td id=""codex_hist_plain_size"">Loading ...</td>
                                        <td id=""codex_hist_total_size"">Loading ...</td>
                                    </tr>
                                    <tr>
                                        <td id=""codex_main_attechments_label""> Attachments </td>
                                        <td id=""codex_main_attachment_quantity"">Loading ...</td>
                                        <td id=""codex_main_attachment_size"">Loading ...</td>
                                        <td></td>
                   ");
            WriteLiteral(@"                     <td></td>
                                        <td></td>
                                        <td></td>
                                        <td id=""codex_main_attachment_total"">Loading ...</td>
                                    </tr>
                                    <tr>
                                        <td id=""codex_hist_attechments_label""> Attachments' History </td>
                                        <td id=""codex_history_attachment_quantity"">Loading ...</td>
                                        <td id=""codex_history_attachment_size"">Loading ...</td>
                                        <td></td>
                                        <td></td>
                                        <td></td>
                                        <td></td>
                                        <td id=""codex_history_attachment_total_size"">Loading ...</td>
                                    </tr>
                                    <tr style=""backgrou");
            WriteLiteral(@"nd-color: #154360;color:#FDFEFE;"">
                                        <td></td>
                                        <td></td>
                                        <td></td>
                                        <td></td>
                                        <td></td>
                                        <td></td>
                                        <td> Total:</td>
                                        <td style=""background-color: #154360;color:#FDFEFE;"" id=""codex_total"">Loading ...</td>
                                    </tr>
                                </tbody>
                            </table>

                        </div>
                    </div>

                    <div class=""row"">
                        <div class=""col-12"" style=""margin-top:0.8rem"">

                            <table class=""table table-striped"">
                                <thead style=""background-color: #641E16;color:#FDFEFE "">
                                    <tr>
");
            WriteLiteral(@"                                        <th><strong>კოდიფიცირებული 365</strong></th>
                                        <th>რაოდენობა</th>
                                        <th>Zip(RTF)</th>
                                        <th>PDF</th>
                                        <th>ISO</th>
                                        <th>XML</th>
                                        <th>PlainText</th>
                                        <th>Total</th>

                                    </tr>
                                </thead>
                                <tbody>
                                    <tr>
                                        <td id=""cgl_main_label""> მთავარი </td>
                                        <td id=""cgl_main_quantity"">Loading ...</td>
                                        <td id=""cgl_main_cds_size"">Loading ...</td>
                                        <td id=""cgl_main_pdf_size"">Loading ...</td>
                                   ");
            WriteLiteral(@"     <td id=""cgl_main_iso_size"">Loading ...</td>
                                        <td id=""cgl_main_xml_size"">Loading ...</td>
                                        <td id=""cgl_main_plain_size"">Loading ...</td>
                                        <td id=""cgl_main_total_size"">Loading ...</td>

                                    </tr>
                                    <tr>
                                        <td id=""cgl_hist_label""> ისტორია </td>
                                        <td id=""cgl_hist_quantity"">Loading ...</td>
                                        <td id=""cgl_hist_cds_size"">Loading ...</td>
                                        <td id=""cgl_hist_pdf_size"">Loading ...</td>
                                        <td id=""cgl_hist_iso_size"">Loading ...</td>
                                        <td id=""cgl_hist_xml_size"">Loading ...</td>
                                        <td id=""cgl_hist_plain_size"">Loading ...</td>
                                    ");
            WriteLiteral(@"    <td id=""cgl_hist_total_size"">Loading ...</td>
                                    </tr>
                                    <tr>
                                        <td id=""cgl_main_attechments_label""> Attachments </td>
                                        <td id=""cgl_main_attachment_quantity"">Loading ...</td>
                                        <td id=""cgl_main_attachment_size"">Loading ...</td>
                                        <td></td>
                                        <td></td>
                                        <td></td>
                                        <td></td>
                                        <td id=""cgl_main_attachment_total"">Loading ...</td>
                                    </tr>
                                    <tr>
                                        <td id=""cgl_hist_attechments_label""> Attachments' History </td>
                                        <td id=""cgl_history_attachment_quantity"">Loading ...</td>
                  ");
            WriteLiteral(@"                      <td id=""cgl_history_attachment_size"">Loading ...</td>
                                        <td></td>
                                        <td></td>
                                        <td></td>
                                        <td></td>
                                        <td id=""cgl_history_attachment_total_size"">Loading ...</td>
                                    </tr>
                                    <tr style=""background-color: #641E16;color:#FDFEFE;"">
                                        <td></td>
                                        <td></td>
                                        <td></td>
                                        <td></td>
                                        <td></td>
                                        <td></td>
                                        <td> Total:</td>
                                        <td style=""background-color: #641E16;color:#FDFEFE;"" id=""cgl_total"">Loading ...</td>
                  ");
            WriteLiteral(@"                  </tr>
                                </tbody>
                            </table>

                        </div>
                    </div>

                    <div class=""row"">
                        <div class=""col-12"" style=""margin-top:0.8rem"">

                            <table class=""table table-striped"">
                                <thead style=""background-color: #1B2631;color:#FDFEFE "">
                                    <tr>
                                        <th><strong>ხელშეკრულებები 365</strong></th>
                                        <th>რაოდენობა</th>
                                        <th>Zip(RTF)</th>
                                        <th>PDF</th>
                                        <th>ISO</th>
                                        <th>XML</th>
                                        <th>PlainText</th>
                                        <th>Total</th>

                                    </tr>
                 ");
            WriteLiteral(@"               </thead>
                                <tbody>
                                    <tr>
                                        <td id=""dradevo_main_label""> მთავარი </td>
                                        <td id=""dradevo_main_quantity"">Loading ...</td>
                                        <td id=""dradevo_main_cds_size"">Loading ...</td>
                                        <td id=""dradevo_main_pdf_size"">Loading ...</td>
                                        <td id=""dradevo_main_iso_size"">Loading ...</td>
                                        <td id=""dradevo_main_xml_size"">Loading ...</td>
                                        <td id=""dradevo_main_plain_size"">Loading ...</td>
                                        <td id=""dradevo_main_total_size"">Loading ...</td>

                                    </tr>
                                    <tr>
                                        <td id=""dradevo_hist_label""> ისტორია </td>
                                        <td id=""dradevo_hist_quantity"">Loa");
            WriteLiteral(@"ding ...</td>
                                        <td id=""dradevo_hist_cds_size"">Loading ...</td>
                                        <td id=""dradevo_hist_pdf_size"">Loading ...</td>
                                        <td id=""dradevo_hist_iso_size"">Loading ...</td>
                                        <td id=""dradevo_hist_xml_size"">Loading ...</td>
                                        <td id=""dradevo_hist_plain_size"">Loading ...</td>
                                        <td id=""dradevo_hist_total_size"">Loading ...</td>
                                    </tr>
                                    <tr>
                                        <td id=""dradevo_main_attechments_label""> Attachments </td>
                                        <td id=""dradevo_main_attachment_quantity"">Loading ...</td>
                                        <td id=""dradevo_main_attachment_size"">Loading ...</td>
                                        <td></td>
                                        <td></td>
                        ");
            WriteLiteral(@"                <td></td>
                                        <td></td>
                                        <td id=""dradevo_main_attachment_total"">Loading ...</td>
                                    </tr>
                                    <tr>
                                        <td id=""dradevo_hist_attechments_label""> Attachments' History </td>
                                        <td id=""dradevo_history_attachment_quantity"">Loading ...</td>
                                        <td id=""dradevo_history_attachment_size"">Loading ...</td>
                                        <td></td>
                                        <td></td>
                                        <td></td>
                                        <td></td>
                                        <td id=""dradevo_history_attachment_total_size"">Loading ...</td>
                                    </tr>
                                    <tr style=""background-color: #1B2631;color:#FDFEFE;"">
                              ");
            WriteLiteral(@"          <td></td>
                                        <td></td>
                                        <td></td>
                                        <td></td>
                                        <td></td>
                                        <td></td>
                                        <td> Total:</td>
                                        <td style=""background-color: #1B2631;color:#FDFEFE;"" id=""dradevo_total"">Loading ...</td>
                                    </tr>
                                </tbody>
                            </table>

                        </div>
                    </div>

                    <div class=""row"">
                        <div class=""col-12"" style=""margin-top:0.8rem"">

                            <table class=""table table-striped"">
                                <thead style=""background-color: #4A235A;color:#FDFEFE "">
                                    <tr>
                                        <th style=""text-align:right");
            WriteLiteral(@""" id=""all_total""><strong> Total: </strong> Loading ... </th>
                                    </tr>
                                </thead>
                                
                            </table>

                        </div>
                    </div>

                </div>
            </div>

        
    </div>
</div>


");
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n");
#nullable restore
#line 374 "D:\Codex26.496\Codex365App\LanbeTra\Views\DBSizeInformation\DBSizeInformation.cshtml"
await Html.RenderPartialAsync("_ValidationScriptsPartial");

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n    ");
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "5a548853e3ab6c96577df03afdc1bb11c019affbc500bbacb9fac6ac0382dfc622134", async() => {
                    WriteLiteral("\r\n\r\n\r\n        var measuringIn = 1;\r\n        var measureStr = \' Byte\';\r\n        var DBCodexSizeLocalState = {\r\n            MainDBDocumentQuantity : 0,\r\n            DocumentCDFSize : 0,\r\n            DocumentPDFSize : 0,\r\n            DocumentISOSize : 0,\r\n            DocumentXMLSize: 0,\r\n            DocumentPlainTextSize: 0,\r\n            MainDBTotal : 0,\r\n\r\n            HistoryDBDocumentQuantity: 0,\r\n            HistoryDocumentCDFSize: 0,\r\n            HistoryDocumentPDFSize: 0,\r\n            HistoryDocumentISOSize: 0,\r\n            HistoryDocumentXMLSize: 0,\r\n            HistDBTotal :0,\r\n\r\n            AtachmentsDBDocumentQuantity: 0,\r\n            DocumentAtachmentsSize: 0,\r\n            AtachmentsHistoryDBDocumentQuantity: 0,\r\n            DocumentAtachmentsHistorySize: 0,\r\n\r\n            AllTotal : 0\r\n        };\r\n        var DBCGLSizeLocalState = {\r\n            MainDBDocumentQuantity: 0,\r\n            DocumentCDFSize: 0,\r\n            DocumentPDFSize: 0,\r\n            DocumentISOSize: 0,\r\n            DocumentXMLSize: 0,");
                    WriteLiteral(@"
            DocumentPlainTextSize: 0,
            MainDBTotal: 0,

            HistoryDBDocumentQuantity: 0,
            HistoryDocumentCDFSize: 0,
            HistoryDocumentPDFSize: 0,
            HistoryDocumentISOSize: 0,
            HistoryDocumentXMLSize: 0,
            HistDBTotal: 0,

            AtachmentsDBDocumentQuantity: 0,
            DocumentAtachmentsSize: 0,
            AtachmentsHistoryDBDocumentQuantity: 0,
            DocumentAtachmentsHistorySize: 0,

            AllTotal: 0
        };
        var DBICGSizeLocalState = {
            MainDBDocumentQuantity: 0,
            DocumentCDFSize: 0,
            DocumentPDFSize: 0,
            DocumentISOSize: 0,
            DocumentXMLSize: 0,
            DocumentPlainTextSize: 0,
            MainDBTotal: 0,

            HistoryDBDocumentQuantity: 0,
            HistoryDocumentCDFSize: 0,
            HistoryDocumentPDFSize: 0,
            HistoryDocumentISOSize: 0,
            HistoryDocumentXMLSize: 0,
           ");
                    WriteLiteral(@" HistDBTotal: 0,

            AtachmentsDBDocumentQuantity: 0,
            DocumentAtachmentsSize: 0,
            AtachmentsHistoryDBDocumentQuantity: 0,
            DocumentAtachmentsHistorySize: 0,

            AllTotal: 0
        };

        var selectionchange =  function (selection) {
            if (selection == 0) {
                measuringIn = 1; measureStr = ' Byte';
                document.getElementById(""dropdownMenuButton"").innerHTML = ""Database Size in Bytes"";
                DsiplayData();
            }
            else 
                if (selection == 1) {
                    measuringIn = 1024; measureStr = ' KB';
                    document.getElementById(""dropdownMenuButton"").innerHTML = ""Database Size in KBytes"";
                    DsiplayData();
                }
            if (selection == 2) {
                measuringIn = 1024 * 1024; measureStr = ' MB';
                document.getElementById(""dropdownMenuButton"").innerHTML = ""Database Size in MBytes"";
  ");
                    WriteLiteral(@"              DsiplayData();
            }
            if (selection == 3) {
                measuringIn = 1024 * 1024 * 1024; measureStr = ' GB';
                document.getElementById(""dropdownMenuButton"").innerHTML = ""Database Size in GBytes"";
                DsiplayData();
            }
        }

        var InformationDiv = function (tag, state, Header, data) {
            console.log(tag);
            if (state == ""ok2"")
                document.getElementById(tag).innerHTML = '<div> <span class=""h6 mb-0 font-weight-bold text-white""> ' + Header + ' : </span> <span class=""h6 mb-0 text-gray-800"">' + data + ' </span> </div>';
            else
            if (state == ""ok"")
                document.getElementById(tag).innerHTML = '<div> <span class=""h6 mb-0 font-weight-bold text-gray-800""> ' + Header + ' : </span> <span class=""h6 mb-0 text-gray-800"">' + data + ' </span> </div>';
            else if (state == ""err"")
                document.getElementById(tag).innerHTML = '<div class=""h6 m");
                    WriteLiteral(@"b-0 font-weight-bold text-danger""> <i class=""fas fa-times-circle text-danger""> </i> ' + Header + ' : ' + data + ' </div>';
            else document.getElementById(tag).innerHTML = '<div class=""h6 mb-0 font-weight-bold text-gray-800""><img src=""/img/spin1.gif"" style=""height:24pt; width:24pt"" /> ' + Header + ': Loading ... </div>';
        };
     
        var InformationTableCell = function (tag, state, data) {
            console.log(tag);
            if (state == ""ok2"")
                document.getElementById(tag).innerHTML = '<div> <span class=""h6 mb-0 font-weight-bold text-white""> </span> <span class=""h6 mb-0 text-white"">' + data + ' </span> </div>';
            else
            if (state == ""ok"")
                document.getElementById(tag).innerHTML = '<div> <span class=""h6 mb-0 font-weight-bold text-gray-800""> </span> <span class=""h6 mb-0 text-gray-800"">' + data + ' </span> </div>';
            else if (state == ""err"")
                document.getElementById(tag).innerHTML = '<div class=""h6 ");
                    WriteLiteral(@"mb-0 font-weight-bold text-danger""> <i class=""fas fa-times-circle text-danger""> </i> ' + data + ' </div>';
            else document.getElementById(tag).innerHTML = '<div class=""h6 mb-0 font-weight-bold text-gray-800""><img src=""/img/spin1.gif"" style=""height:24pt; width:24pt"" /> Loading ... </div>';
        };

        var GetDBSizeInfoData = function (Uri, tag, Header) {

            //var serviceURL = '/information/db/size';

            InformationDiv(tag, ""spinning"", Header, '');


            $.ajax({
                type: ""GET"",
                url: Uri,
                contentType: ""application/json; charset=utf-8"",
                dataType: ""text"",
                success: successFunc,
                error: errorFunc
            });

            function successFunc(result, status) {
                console.log(result);
                if (result) {
                    {
                        
                        InformationDiv(tag, ""ok"", Header, result);
              ");
                    WriteLiteral(@"          return;
                    }
                }
            }

            function errorFunc(errorclass) {

                InformationDiv(tag, ""err"", Header, 'Http code: ' + errorclass.status);
                console.log(error);
            }
        };


   
        function numberWithCommas(x) {
            
            if (measuringIn != 1) x = (x / measuringIn).toFixed(2);
            return x.toString().replace(/\B(?=(\d{3})+(?!\d))/g, "","") + measureStr;
        }

        var GetCodexSizeInfoData = function () {

            var serviceURL = '../api/Codex365/V1/Internal/db/info/size/codex';

            
            //InformationTableCell('codex_main_label', 'spin', '');
            InformationTableCell('codex_main_cds_size', 'spin', '');
            InformationTableCell('codex_main_pdf_size', 'spin', '');
            InformationTableCell('codex_main_iso_size', 'spin', '');
            InformationTableCell('codex_main_xml_size', 'spin', '');
            Informa");
                    WriteLiteral(@"tionTableCell('codex_main_plain_size', 'spin', '');
            InformationTableCell('codex_main_total_size', 'spin', '');

            InformationTableCell('codex_hist_quantity', 'spin', '');
            InformationTableCell('codex_hist_cds_size', 'spin', '');
            InformationTableCell('codex_hist_pdf_size', 'spin', '');
            InformationTableCell('codex_hist_iso_size', 'spin', '');
            InformationTableCell('codex_hist_xml_size', 'spin', '');
            InformationTableCell('codex_hist_plain_size', 'spin', '');
            InformationTableCell('codex_hist_total_size', 'spin', '');

            InformationTableCell('codex_main_attachment_quantity', 'spin', '');
            InformationTableCell('codex_main_attachment_size', 'spin', '');
            InformationTableCell('codex_main_attachment_total', 'spin', '');

            InformationTableCell('codex_history_attachment_quantity', 'spin', '');
            InformationTableCell('codex_history_attachment_size', 'spin', '');
          ");
                    WriteLiteral(@"  InformationTableCell('codex_history_attachment_total_size', 'spin', '');

            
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

                        DBCodexSizeLocalState.MainDBDocumentQuantity = result.mainDBDocumentQuantity;
                        DBCodexSizeLocalState.DocumentCDFSize = result.documentCDFSize;
                        DBCodexSizeLocalState.DocumentPDFSize = result.documentPDFSize;
                        DBCodexSizeLocalState.DocumentISOSize = result.documentISOSize;
                        DBCodexSizeLocalState.DocumentXMLSize = result.documentXMLSize;
                        DBCodexSizeLoc");
                    WriteLiteral(@"alState.DocumentPlainTextSize = result.documentPlainTextSize;
                        DBCodexSizeLocalState.MainDBTotal = DBCodexSizeLocalState.DocumentCDFSize + DBCodexSizeLocalState.DocumentPDFSize + DBCodexSizeLocalState.DocumentISOSize + DBCodexSizeLocalState.DocumentXMLSize + DBCodexSizeLocalState.DocumentPlainTextSize;

                        DBCodexSizeLocalState.HistoryDBDocumentQuantity = result.historyDBDocumentQuantity;
                        DBCodexSizeLocalState.HistoryDocumentCDFSize = result.historyDocumentCDFSize;
                        DBCodexSizeLocalState.HistoryDocumentPDFSize = result.historyDocumentPDFSize;
                        DBCodexSizeLocalState.HistoryDocumentISOSize = result.historyDocumentISOSize;
                        DBCodexSizeLocalState.HistoryDocumentXMLSize = result.historyDocumentXMLSize;
                        DBCodexSizeLocalState.HistDBTotal = DBCodexSizeLocalState.HistoryDocumentCDFSize + DBCodexSizeLocalState.HistoryDocumentPDFSize + DBCodexSizeLocalSt");
                    WriteLiteral(@"ate.HistoryDocumentISOSize + DBCodexSizeLocalState.HistoryDocumentXMLSize;


                        DBCodexSizeLocalState.AtachmentsDBDocumentQuantity = result.atachmentsDBDocumentQuantity;
                        DBCodexSizeLocalState.DocumentAtachmentsSize = result.documentAtachmentsSize;

                        DBCodexSizeLocalState.AtachmentsHistoryDBDocumentQuantity = result.atachmentsHistoryDBDocumentQuantity;
                        DBCodexSizeLocalState.DocumentAtachmentsHistorySize = result.documentAtachmentsHistorySize;


                        DBCodexSizeLocalState.AllTotal = DBCodexSizeLocalState.MainDBTotal + DBCodexSizeLocalState.HistDBTotal + DBCodexSizeLocalState.DocumentAtachmentsSize + DBCodexSizeLocalState.DocumentAtachmentsHistorySize;

                        DsiplayData();

                        return;
                    }
                }
            }

            function errorFunc(errorclass) {

                InformationDiv('codex_main_label', ""err"", 'H");
                    WriteLiteral(@"ttp code: ' + errorclass.status);
                //InformatInformationTableCellionDiv('codex_main_pdf_size', ""err"", 'Http code: ' + errorclass.status);
                //InformatInformationTableCellionDiv('codex_main_iso_size', ""err"", 'Http code: ' + errorclass.status);
                //InformatInformationTableCellionDiv('codex_main_xml_size', ""err"", 'Http code: ' + errorclass.status);
                //InformatInformationTableCellionDiv('codex_main_plain_size', ""err"", 'Http code: ' + errorclass.status);
                //InformatInformationTableCellionDiv('codex_main_total_size', ""err"", 'Http code: ' + errorclass.status);

                InformationDiv('codex_hist_label', ""err"", 'Http code: ' + errorclass.status);
                
                InformationDiv('codex_main_attachment_quantity', ""err"", 'Http code: ' + errorclass.status);
                InformationDiv('codex_main_attachment_size', ""err"", 'Http code: ' + errorclass.status);
                InformationDiv('codex_main_attachment_to");
                    WriteLiteral(@"tal', ""err"", 'Http code: ' + errorclass.status);

                InformationDiv('codex_history_attachment_quantity', ""err"", 'Http code: ' + errorclass.status);
                InformationDiv('codex_history_attachment_size', ""err"", 'Http code: ' + errorclass.status);
                InformationDiv('codex_history_attachment_total_size', ""err"", 'Http code: ' + errorclass.status);

                console.log(error);
            }
        };

        var GetCGLSizeInfoData = function () {

            var serviceURL = '../api/Codex365/V1/Internal/db/info/size/cgl';


            //InformationTableCell('codex_main_label', 'spin', '');
            InformationTableCell('cgl_main_cds_size', 'spin', '');
            InformationTableCell('cgl_main_pdf_size', 'spin', '');
            InformationTableCell('cgl_main_iso_size', 'spin', '');
            InformationTableCell('cgl_main_xml_size', 'spin', '');
            InformationTableCell('cgl_main_plain_size', 'spin', '');
            InformationTabl");
                    WriteLiteral(@"eCell('cgl_main_total_size', 'spin', '');

            InformationTableCell('cgl_hist_quantity', 'spin', '');
            InformationTableCell('cgl_hist_cds_size', 'spin', '');
            InformationTableCell('cgl_hist_pdf_size', 'spin', '');
            InformationTableCell('cgl_hist_iso_size', 'spin', '');
            InformationTableCell('cgl_hist_xml_size', 'spin', '');
            InformationTableCell('cgl_hist_plain_size', 'spin', '');
            InformationTableCell('cgl_hist_total_size', 'spin', '');

            InformationTableCell('cgl_main_attachment_quantity', 'spin', '');
            InformationTableCell('cgl_main_attachment_size', 'spin', '');
            InformationTableCell('cgl_main_attachment_total', 'spin', '');

            InformationTableCell('cgl_history_attachment_quantity', 'spin', '');
            InformationTableCell('cgl_history_attachment_size', 'spin', '');
            InformationTableCell('cgl_history_attachment_total_size', 'spin', '');


            $.aja");
                    WriteLiteral(@"x({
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

                        DBCGLSizeLocalState.MainDBDocumentQuantity = result.mainDBDocumentQuantity;
                        DBCGLSizeLocalState.DocumentCDFSize = result.documentCDFSize;
                        DBCGLSizeLocalState.DocumentPDFSize = result.documentPDFSize;
                        DBCGLSizeLocalState.DocumentISOSize = result.documentISOSize;
                        DBCGLSizeLocalState.DocumentXMLSize = result.documentXMLSize;
                        DBCGLSizeLocalState.DocumentPlainTextSize = result.documentPlainTextSize;
                        DBCGLSizeLocalState.MainDBTotal = DBCGLSizeLo");
                    WriteLiteral(@"calState.DocumentCDFSize + DBCGLSizeLocalState.DocumentPDFSize + DBCGLSizeLocalState.DocumentISOSize + DBCGLSizeLocalState.DocumentXMLSize + DBCGLSizeLocalState.DocumentPlainTextSize;

                        DBCGLSizeLocalState.HistoryDBDocumentQuantity = result.historyDBDocumentQuantity;
                        DBCGLSizeLocalState.HistoryDocumentCDFSize = result.historyDocumentCDFSize;
                        DBCGLSizeLocalState.HistoryDocumentPDFSize = result.historyDocumentPDFSize;
                        DBCGLSizeLocalState.HistoryDocumentISOSize = result.historyDocumentISOSize;
                        DBCGLSizeLocalState.HistoryDocumentXMLSize = result.historyDocumentXMLSize;
                        DBCGLSizeLocalState.HistDBTotal = DBCGLSizeLocalState.HistoryDocumentCDFSize + DBCGLSizeLocalState.HistoryDocumentPDFSize + DBCGLSizeLocalState.HistoryDocumentISOSize + DBCGLSizeLocalState.HistoryDocumentXMLSize;


                        DBCGLSizeLocalState.AtachmentsDBDocumentQuantity = result.at");
                    WriteLiteral(@"achmentsDBDocumentQuantity;
                        DBCGLSizeLocalState.DocumentAtachmentsSize = result.documentAtachmentsSize;

                        DBCGLSizeLocalState.AtachmentsHistoryDBDocumentQuantity = result.atachmentsHistoryDBDocumentQuantity;
                        DBCGLSizeLocalState.DocumentAtachmentsHistorySize = result.documentAtachmentsHistorySize;


                        DBCGLSizeLocalState.AllTotal = DBCGLSizeLocalState.MainDBTotal + DBCGLSizeLocalState.HistDBTotal + DBCGLSizeLocalState.DocumentAtachmentsSize + DBCGLSizeLocalState.DocumentAtachmentsHistorySize;

                        DsiplayData();

                        return;
                    }
                }
            }

            function errorFunc(errorclass) {

                InformationDiv('cgl_main_label', ""err"", 'Http code: ' + errorclass.status);
                //InformatInformationTableCellionDiv('codex_main_pdf_size', ""err"", 'Http code: ' + errorclass.status);
                //InformatInf");
                    WriteLiteral(@"ormationTableCellionDiv('codex_main_iso_size', ""err"", 'Http code: ' + errorclass.status);
                //InformatInformationTableCellionDiv('codex_main_xml_size', ""err"", 'Http code: ' + errorclass.status);
                //InformatInformationTableCellionDiv('codex_main_plain_size', ""err"", 'Http code: ' + errorclass.status);
                //InformatInformationTableCellionDiv('codex_main_total_size', ""err"", 'Http code: ' + errorclass.status);

                InformationDiv('cgl_hist_label', ""err"", 'Http code: ' + errorclass.status);

                //InformationDiv('cgl_main_attachment_quantity', ""err"", 'Http code: ' + errorclass.status);
                //InformationDiv('cgl_main_attachment_size', ""err"", 'Http code: ' + errorclass.status);
                //InformationDiv('cgl_main_attachment_total', ""err"", 'Http code: ' + errorclass.status);

                //InformationDiv('cgl_history_attachment_quantity', ""err"", 'Http code: ' + errorclass.status);
                //InformationDiv('cgl_");
                    WriteLiteral(@"history_attachment_size', ""err"", 'Http code: ' + errorclass.status);
                //InformationDiv('cgl_history_attachment_total_size', ""err"", 'Http code: ' + errorclass.status);

                console.log(error);
            }
        };

        var GetDRADEVOSizeInfoData = function () {

            var serviceURL = '../api/Codex365/V1/Internal/db/info/size/dradevo';


            
            InformationTableCell('dradevo_main_cds_size', 'spin', '');
            InformationTableCell('dradevo_main_pdf_size', 'spin', '');
            InformationTableCell('dradevo_main_iso_size', 'spin', '');
            InformationTableCell('dradevo_main_xml_size', 'spin', '');
            InformationTableCell('dradevo_main_plain_size', 'spin', '');
            InformationTableCell('dradevo_main_total_size', 'spin', '');

            InformationTableCell('dradevo_hist_quantity', 'spin', '');
            InformationTableCell('dradevo_hist_cds_size', 'spin', '');
            InformationTableCell('dradevo_hist_pdf_size', 'spin', '');
        ");
                    WriteLiteral(@"    InformationTableCell('dradevo_hist_iso_size', 'spin', '');
            InformationTableCell('dradevo_hist_xml_size', 'spin', '');
            InformationTableCell('dradevo_hist_plain_size', 'spin', '');
            InformationTableCell('dradevo_hist_total_size', 'spin', '');

            InformationTableCell('dradevo_main_attachment_quantity', 'spin', '');
            InformationTableCell('dradevo_main_attachment_size', 'spin', '');
            InformationTableCell('dradevo_main_attachment_total', 'spin', '');

            InformationTableCell('dradevo_history_attachment_quantity', 'spin', '');
            InformationTableCell('dradevo_history_attachment_size', 'spin', '');
            InformationTableCell('dradevo_history_attachment_total_size', 'spin', '');


            $.ajax({
                type: ""GET"",
                url: serviceURL,
                contentType: ""application/json; charset=utf-8"",
                dataType: ""json"",
                success: successFunc,
                error: errorFunc
            });");
                    WriteLiteral(@"

            function successFunc(result, status) {
                console.log(result);
                if (result) {
                    {

                        DBICGSizeLocalState.MainDBDocumentQuantity = result.mainDBDocumentQuantity;
                        DBICGSizeLocalState.DocumentCDFSize = result.documentCDFSize;
                        DBICGSizeLocalState.DocumentPDFSize = result.documentPDFSize;
                        DBICGSizeLocalState.DocumentISOSize = result.documentISOSize;
                        DBICGSizeLocalState.DocumentXMLSize = result.documentXMLSize;
                        DBICGSizeLocalState.DocumentPlainTextSize = result.documentPlainTextSize;
                        DBICGSizeLocalState.MainDBTotal = DBICGSizeLocalState.DocumentCDFSize + DBICGSizeLocalState.DocumentPDFSize + DBICGSizeLocalState.DocumentISOSize + DBICGSizeLocalState.DocumentXMLSize + DBICGSizeLocalState.DocumentPlainTextSize;

                        DBICGSizeLocalState.HistoryDBDocumentQuantity ");
                    WriteLiteral(@"= result.historyDBDocumentQuantity;
                        DBICGSizeLocalState.HistoryDocumentCDFSize = result.historyDocumentCDFSize;
                        DBICGSizeLocalState.HistoryDocumentPDFSize = result.historyDocumentPDFSize;
                        DBICGSizeLocalState.HistoryDocumentISOSize = result.historyDocumentISOSize;
                        DBICGSizeLocalState.HistoryDocumentXMLSize = result.historyDocumentXMLSize;
                        DBICGSizeLocalState.HistDBTotal = DBICGSizeLocalState.HistoryDocumentCDFSize + DBICGSizeLocalState.HistoryDocumentPDFSize + DBICGSizeLocalState.HistoryDocumentISOSize + DBICGSizeLocalState.HistoryDocumentXMLSize;


                        DBICGSizeLocalState.AtachmentsDBDocumentQuantity = result.atachmentsDBDocumentQuantity;
                        DBICGSizeLocalState.DocumentAtachmentsSize = result.documentAtachmentsSize;

                        DBICGSizeLocalState.AtachmentsHistoryDBDocumentQuantity = result.atachmentsHistoryDBDocumentQuantity;");
                    WriteLiteral(@"
                        DBICGSizeLocalState.DocumentAtachmentsHistorySize = result.documentAtachmentsHistorySize;


                        DBICGSizeLocalState.AllTotal = DBICGSizeLocalState.MainDBTotal + DBICGSizeLocalState.HistDBTotal + DBICGSizeLocalState.DocumentAtachmentsSize + DBICGSizeLocalState.DocumentAtachmentsHistorySize;

                        DsiplayData();

                        return;
                    }
                }
            }

            function errorFunc(errorclass) {

                InformationDiv('dradevo_main_label', ""err"", 'Http code: ' + errorclass.status);
                //InformatInformationTableCellionDiv('codex_main_pdf_size', ""err"", 'Http code: ' + errorclass.status);
                //InformatInformationTableCellionDiv('codex_main_iso_size', ""err"", 'Http code: ' + errorclass.status);
                //InformatInformationTableCellionDiv('codex_main_xml_size', ""err"", 'Http code: ' + errorclass.status);
                //InformatInformationTableCell");
                    WriteLiteral(@"ionDiv('codex_main_plain_size', ""err"", 'Http code: ' + errorclass.status);
                //InformatInformationTableCellionDiv('codex_main_total_size', ""err"", 'Http code: ' + errorclass.status);

                InformationDiv('dradevo_hist_label', ""err"", 'Http code: ' + errorclass.status);

                //InformationDiv('cgl_main_attachment_quantity', ""err"", 'Http code: ' + errorclass.status);
                //InformationDiv('cgl_main_attachment_size', ""err"", 'Http code: ' + errorclass.status);
                //InformationDiv('cgl_main_attachment_total', ""err"", 'Http code: ' + errorclass.status);

                //InformationDiv('cgl_history_attachment_quantity', ""err"", 'Http code: ' + errorclass.status);
                //InformationDiv('cgl_history_attachment_size', ""err"", 'Http code: ' + errorclass.status);
                //InformationDiv('cgl_history_attachment_total_size', ""err"", 'Http code: ' + errorclass.status);

                console.log(error);
            }
        };

     ");
                    WriteLiteral(@"   var DsiplayData = function () {
            InformationTableCell('codex_main_quantity', 'ok', DBCodexSizeLocalState.MainDBDocumentQuantity);
            InformationTableCell('codex_main_cds_size', 'ok', numberWithCommas(DBCodexSizeLocalState.DocumentCDFSize));
            InformationTableCell('codex_main_pdf_size', 'ok', numberWithCommas(DBCodexSizeLocalState.DocumentPDFSize));
            InformationTableCell('codex_main_iso_size', 'ok', numberWithCommas(DBCodexSizeLocalState.DocumentISOSize));
            InformationTableCell('codex_main_xml_size', 'ok', numberWithCommas(DBCodexSizeLocalState.DocumentXMLSize));
            InformationTableCell('codex_main_plain_size', 'ok', numberWithCommas(DBCodexSizeLocalState.DocumentPlainTextSize));
            InformationTableCell('codex_main_total_size', 'ok', numberWithCommas(DBCodexSizeLocalState.MainDBTotal));

            InformationTableCell('codex_hist_quantity', 'ok', DBCodexSizeLocalState.HistoryDBDocumentQuantity);
            InformationTableCel");
                    WriteLiteral(@"l('codex_hist_cds_size', 'ok', numberWithCommas(DBCodexSizeLocalState.HistoryDocumentCDFSize));
            InformationTableCell('codex_hist_pdf_size', 'ok', numberWithCommas(DBCodexSizeLocalState.HistoryDocumentPDFSize));
            InformationTableCell('codex_hist_iso_size', 'ok', numberWithCommas(DBCodexSizeLocalState.HistoryDocumentISOSize));
            InformationTableCell('codex_hist_xml_size', 'ok', numberWithCommas(DBCodexSizeLocalState.HistoryDocumentXMLSize));
            InformationTableCell('codex_hist_plain_size', 'ok', '');
            InformationTableCell('codex_hist_total_size', 'ok', numberWithCommas(DBCodexSizeLocalState.HistDBTotal));


            InformationTableCell('codex_main_attachment_quantity', 'ok', DBCodexSizeLocalState.AtachmentsDBDocumentQuantity);
            InformationTableCell('codex_main_attachment_size', 'ok', numberWithCommas(DBCodexSizeLocalState.DocumentAtachmentsSize));
            InformationTableCell('codex_main_attachment_total', 'ok', numberWithCommas(D");
                    WriteLiteral(@"BCodexSizeLocalState.DocumentAtachmentsSize));

            InformationTableCell('codex_history_attachment_quantity', 'ok', DBCodexSizeLocalState.AtachmentsHistoryDBDocumentQuantity);
            InformationTableCell('codex_history_attachment_size', 'ok', numberWithCommas(DBCodexSizeLocalState.DocumentAtachmentsHistorySize));
            InformationTableCell('codex_history_attachment_total_size', 'ok', numberWithCommas(DBCodexSizeLocalState.DocumentAtachmentsHistorySize));

            InformationTableCell('codex_total', 'ok2', numberWithCommas(DBCodexSizeLocalState.AllTotal));



            InformationTableCell('cgl_main_quantity', 'ok', DBCGLSizeLocalState.MainDBDocumentQuantity);
            InformationTableCell('cgl_main_cds_size', 'ok', numberWithCommas(DBCGLSizeLocalState.DocumentCDFSize));
            InformationTableCell('cgl_main_pdf_size', 'ok', numberWithCommas(DBCGLSizeLocalState.DocumentPDFSize));
            InformationTableCell('cgl_main_iso_size', 'ok', numberWithCommas(DBCGLSize");
                    WriteLiteral(@"LocalState.DocumentISOSize));
            InformationTableCell('cgl_main_xml_size', 'ok', numberWithCommas(DBCGLSizeLocalState.DocumentXMLSize));
            InformationTableCell('cgl_main_plain_size', 'ok', numberWithCommas(DBCGLSizeLocalState.DocumentPlainTextSize));
            InformationTableCell('cgl_main_total_size', 'ok', numberWithCommas(DBCGLSizeLocalState.MainDBTotal));

            InformationTableCell('cgl_hist_quantity', 'ok', DBCGLSizeLocalState.HistoryDBDocumentQuantity);
            InformationTableCell('cgl_hist_cds_size', 'ok', numberWithCommas(DBCGLSizeLocalState.HistoryDocumentCDFSize));
            InformationTableCell('cgl_hist_pdf_size', 'ok', numberWithCommas(DBCGLSizeLocalState.HistoryDocumentPDFSize));
            InformationTableCell('cgl_hist_iso_size', 'ok', numberWithCommas(DBCGLSizeLocalState.HistoryDocumentISOSize));
            InformationTableCell('cgl_hist_xml_size', 'ok', numberWithCommas(DBCGLSizeLocalState.HistoryDocumentXMLSize));
            InformationTableC");
                    WriteLiteral(@"ell('cgl_hist_plain_size', 'ok', '');
            InformationTableCell('cgl_hist_total_size', 'ok', numberWithCommas(DBCGLSizeLocalState.HistDBTotal));


            InformationTableCell('cgl_main_attachment_quantity', 'ok', DBCGLSizeLocalState.AtachmentsDBDocumentQuantity);
            InformationTableCell('cgl_main_attachment_size', 'ok', numberWithCommas(DBCGLSizeLocalState.DocumentAtachmentsSize));
            InformationTableCell('cgl_main_attachment_total', 'ok', numberWithCommas(DBCGLSizeLocalState.DocumentAtachmentsSize));

            InformationTableCell('cgl_history_attachment_quantity', 'ok', DBCGLSizeLocalState.AtachmentsHistoryDBDocumentQuantity);
            InformationTableCell('cgl_history_attachment_size', 'ok', numberWithCommas(DBCGLSizeLocalState.DocumentAtachmentsHistorySize));
            InformationTableCell('cgl_history_attachment_total_size', 'ok', numberWithCommas(DBCGLSizeLocalState.DocumentAtachmentsHistorySize));

            InformationTableCell('cgl_total', 'ok2', nu");
                    WriteLiteral(@"mberWithCommas(DBCGLSizeLocalState.AllTotal));



            InformationTableCell('dradevo_main_quantity', 'ok', DBICGSizeLocalState.MainDBDocumentQuantity);
            InformationTableCell('dradevo_main_cds_size', 'ok', numberWithCommas(DBICGSizeLocalState.DocumentCDFSize));
            InformationTableCell('dradevo_main_pdf_size', 'ok', numberWithCommas(DBICGSizeLocalState.DocumentPDFSize));
            InformationTableCell('dradevo_main_iso_size', 'ok', numberWithCommas(DBICGSizeLocalState.DocumentISOSize));
            InformationTableCell('dradevo_main_xml_size', 'ok', numberWithCommas(DBICGSizeLocalState.DocumentXMLSize));
            InformationTableCell('dradevo_main_plain_size', 'ok', numberWithCommas(DBICGSizeLocalState.DocumentPlainTextSize));
            InformationTableCell('dradevo_main_total_size', 'ok', numberWithCommas(DBICGSizeLocalState.MainDBTotal));

            InformationTableCell('dradevo_hist_quantity', 'ok', DBICGSizeLocalState.HistoryDBDocumentQuantity);
            InformationTableCell('dradevo_hist_cd");
                    WriteLiteral(@"s_size', 'ok', numberWithCommas(DBICGSizeLocalState.HistoryDocumentCDFSize));
            InformationTableCell('dradevo_hist_pdf_size', 'ok', numberWithCommas(DBICGSizeLocalState.HistoryDocumentPDFSize));
            InformationTableCell('dradevo_hist_iso_size', 'ok', numberWithCommas(DBICGSizeLocalState.HistoryDocumentISOSize));
            InformationTableCell('dradevo_hist_xml_size', 'ok', numberWithCommas(DBICGSizeLocalState.HistoryDocumentXMLSize));
            InformationTableCell('dradevo_hist_plain_size', 'ok', '');
            InformationTableCell('dradevo_hist_total_size', 'ok', numberWithCommas(DBICGSizeLocalState.HistDBTotal));


            InformationTableCell('dradevo_main_attachment_quantity', 'ok', DBICGSizeLocalState.AtachmentsDBDocumentQuantity);
            InformationTableCell('dradevo_main_attachment_size', 'ok', numberWithCommas(DBICGSizeLocalState.DocumentAtachmentsSize));
            InformationTableCell('dradevo_main_attachment_total', 'ok', numberWithCommas(DBICGSizeLocalState.DocumentAtachmentsSize));
");
                    WriteLiteral(@"
            InformationTableCell('dradevo_history_attachment_quantity', 'ok', DBICGSizeLocalState.AtachmentsHistoryDBDocumentQuantity);
            InformationTableCell('dradevo_history_attachment_size', 'ok', numberWithCommas(DBICGSizeLocalState.DocumentAtachmentsHistorySize));
            InformationTableCell('dradevo_history_attachment_total_size', 'ok', numberWithCommas(DBICGSizeLocalState.DocumentAtachmentsHistorySize));

            InformationTableCell('dradevo_total', 'ok2', numberWithCommas(DBICGSizeLocalState.AllTotal));


            InformationTableCell('all_total', 'ok2', numberWithCommas(DBICGSizeLocalState.AllTotal + DBCGLSizeLocalState.AllTotal + DBCodexSizeLocalState.AllTotal));
        }

        $(document).ready(function () {
    
            GetCodexSizeInfoData();
            GetCGLSizeInfoData();
            GetDRADEVOSizeInfoData();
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
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;
        #nullable disable
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private string __tagHelperStringValueBuffer;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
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
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("type", "text/javascript", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
    }
}
#pragma warning restore 1591
