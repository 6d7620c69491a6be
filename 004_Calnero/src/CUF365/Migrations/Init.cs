/*
 * Reverses an Entity Framework Core schema migration by dropping twenty-one tables. Down receives
 * the MigrationBuilder from the migration runner and queues one DropTable operation per table
 * name. Each call only records an operation, and the runner later turns the list into SQL for the
 * configured provider in the order the calls were made.
 */
using Microsoft.EntityFrameworkCore.Migrations;
#nullable disable

namespace CUF365.Migrations
{
    public partial class Init : Migration
    {
        /// <summary>
        /// Runs when this migration is rolled back, for example when the database is updated to an
        /// earlier migration, and leaves none of the listed tables behind.
        /// </summary>
        protected override void Down(
            MigrationBuilder migrationBuilder
            )
        {
            // Each name must equal the table name in the database exactly; no schema argument is
            // given, so the provider's default schema applies.
            migrationBuilder
                .DropTable(
                    name: "cuf_forapplication"
                    );

            migrationBuilder
                .DropTable(
                    name: "cuf_version_information"
                    );

            migrationBuilder
                .DropTable(
                    name: "history_documents"
                    );

            migrationBuilder
                .DropTable(
                    name: "main_document_attribute_authors"
                    );

            migrationBuilder
                .DropTable(
                    name: "main_document_attribute_category"
                    );

            migrationBuilder
                .DropTable(
                    name: "main_document_attribute_reserved"
                    );

            migrationBuilder
                .DropTable(
                    name: "main_document_attribute_status"
                    );

            migrationBuilder
                .DropTable(
                    name: "main_document_attribute_subjects"
                    );

            migrationBuilder
                .DropTable(
                    name: "main_document_attribute_types"
                    );

            migrationBuilder
                .DropTable(
                    name: "main_document_attribute_words"
                    );

            // The attribute tables above are dropped before main_documents; if any of them holds a
            // foreign key to it, moving this drop earlier would make it fail.
            migrationBuilder
                .DropTable(
                    name: "main_documents"
                    );

            migrationBuilder
                .DropTable(
                    name: "sys_codex365_applications"
                    );

            migrationBuilder
                .DropTable(
                    name: "sys_codex365_configurations"
                    );

            migrationBuilder
                .DropTable(
                    name: "sys_codex365_cryptography"
                    );

            migrationBuilder
                .DropTable(
                    name: "sys_codex365_document_encodings"
                    );

            migrationBuilder
                .DropTable(
                    name: "sys_codex365_document_formats"
                    );

            migrationBuilder
                .DropTable(
                    name: "sys_codex365_document_languages"
                    );

            migrationBuilder
                .DropTable(
                    name: "sys_database_version_information"
                    );

            migrationBuilder
                .DropTable(
                    name: "sys_office_application"
                    );

            // This spelling must stay as written because it has to match the existing table's
            // name.
            migrationBuilder
                .DropTable(
                    name: "update_infrormation"
                    );

            migrationBuilder
                .DropTable(
                    name: "update_scripts"
                    );
        }
    }
}
