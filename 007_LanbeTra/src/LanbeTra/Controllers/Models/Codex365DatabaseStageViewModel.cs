/*
 * Carries the global database stage: the last update date, three document counts, an application
 * code and the last update id. The three counts are range-checked from 1 to Int32.MaxValue, so
 * zero or a negative value fails model validation with the given message.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanbeTra.Controllers.Models;

[Serializable]
public class Codex365DatabaseStageViewModel
{
  public DateTime LastUpdateDate { get; set; }
  [Range(1, Int32.MaxValue, ErrorMessage = " რიცხვი უნდა იყოს დადებითი და მთელი ")]
  public int CodexDocumentQuantity { get; set; }
  [Range(1, Int32.MaxValue, ErrorMessage = " რიცხვი უნდა იყოს დადებითი და მთელი ")]
  public int CGLDocumentQuantity { get; set; }
  [Range(1, Int32.MaxValue, ErrorMessage = " რიცხვი უნდა იყოს დადებითი და მთელი ")]
  public int DRADEVODocumentQuantity { get; set; }
  public int Application { get; set; }
  public int LastUpdateId { get; set; }

}
