/*
 * Declares a public converter class that currently has no members or behaviour.
 */
namespace Calnero.CUF365.Domain.Convertors;

public class CUF365ConvertorsLinks
{
}
