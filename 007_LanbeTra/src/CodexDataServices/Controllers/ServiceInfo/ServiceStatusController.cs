/*
 * Renders the default view for Index, found by the conventional controller and action names.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using CodexDataAccessService;


namespace CodexDataServices.Controllers.ServiceInfo
{
    public class ServiceStatusController : Controller
    {
        public IActionResult Index()
        {
            return View();
        }
    }
}
