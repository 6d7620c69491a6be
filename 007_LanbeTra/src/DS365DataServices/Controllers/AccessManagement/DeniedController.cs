/*
 * Serves the access-denied pages: Index renders the Access view, and the other two actions render
 * views named after themselves.
 */
using Microsoft.AspNetCore.Mvc;

namespace DS365DataServices.Controllers.AccessManagement;

public class DeniedController : Controller
{
    public IActionResult Index()
    {
        return View("Access");
    }

    public IActionResult Access()
    {
        return View();
    }

    public IActionResult localaccessonly()
    {
        return View();
    }
}
