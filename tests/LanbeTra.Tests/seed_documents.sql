-- Seed rows shared by the tests: three documents, two history rows (one public, one archive),
-- seven attribute lists and a summary row in each collection (Codex = codex_, CGL = laws_, DRADEVO = int_).
-- Ids: Codex 1-3, CGL 101-103, DRADEVO 201-203; the CGL and DRADEVO copies carry their collection name in the title.
INSERT INTO main.codex_main_documents (id, data_id, row_creation_date, row_modification_date, row_access, row_status, row_visible,
    caption, key_words, document_number, document_date, codex_document_creatione_date, codex_document_modification_date,
    document_status, publication_status, language_id, plain_text, hash_crypto_information_id, encoding_id, codex_cds_status,
    primary_source, codex_cds_size, codex_r4links, codex_r4links_size, iso_document_size, pdf_document_size,
    document_author_id, document_type_id, document_subject_id, codex365links, codex365links_size, codex_xml_document_size,
    codex_attachments_links_size)
SELECT v.id, gen_random_uuid(), now(), now(), 0, 0, 1, v.caption, v.words, v.num, v.ddate, v.ddate, v.ddate,
    v.status, 0, 1, v.body, 0, 1, 0, 0, 0, v.links, coalesce(length(v.links), 0), 0, 0, v.author, v.dtype, 1, v.links,
    coalesce(length(v.links), 0), 0, 0
FROM (VALUES
    (1, 'Tax code of the republic', 'tax;customs', 10, timestamp '2020-03-15', 0, 'General rules of customs duty.', 1, 1, '\x0102'::bytea),
    (2, 'Law on public health', 'health', 20, timestamp '2021-06-01', 1, 'Hospitals may grant tax relief.', 2, 1, NULL),
    (3, 'Order on road traffic', 'traffic', 30, timestamp '2022-09-30', 1, 'Speed limits on roads.', 2, 2, NULL)
) AS v(id, caption, words, num, ddate, status, body, author, dtype, links);

INSERT INTO main.codex_history_documents (id, data_id, row_creation_date, row_modification_date, row_access, row_status, row_visible,
    caption, document_date, document_status, publication_status, language_id, plain_text, hash_crypto_information_id, encoding_id,
    codex_cds_status, primary_source, codex_cds_size, codex_r4links_size, iso_document_size, pdf_document_size, codex365links_size,
    codex_xml_document_size, codex_attachments_links_size, codex_update_identificator, motherdocument_id, update_reason,
    archive_access, archive_type, by_updae_package, on_db_state, update_information, document_status_in_history,
    data_base_state, r4compability_is_history, document_author_id, document_type_id)
SELECT v.id, gen_random_uuid(), now(), now(), 0, 0, 1, v.caption, timestamp '2019-01-01', 1, 0, 1, v.body, 0, 1, 0, 0, 0, 0, 0, 0, 0,
    0, 0, gen_random_uuid(), 2, 0, v.access, v.atype, now(), now(), '', 1, timestamp '2021-01-01', 0, 2, 1
FROM (VALUES
    (1, 'Law on public health, first wording', 'Hospitals may grant relief.', 0, 0),
    (2, 'Law on public health, archived wording', 'Archived text.', 1, 1)
) AS v(id, caption, body, access, atype);

INSERT INTO main.codex_main_document_attribute_authors (id, data_id, row_creation_date, row_modification_date, row_access, row_status,
    row_visible, display_order, caption, type, level, parent, linked)
VALUES (1, gen_random_uuid(), now(), now(), 0, 0, 1, 1, 'Parliament', 0, 0, 0, 0),
       (2, gen_random_uuid(), now(), now(), 0, 0, 1, 2, 'Ministry of health', 0, 0, 0, 0);
INSERT INTO main.codex_main_document_attribute_types SELECT * FROM main.codex_main_document_attribute_authors;
INSERT INTO main.codex_main_document_attribute_subjects SELECT * FROM main.codex_main_document_attribute_authors;
INSERT INTO main.codex_main_document_attribute_words SELECT * FROM main.codex_main_document_attribute_authors;
INSERT INTO main.codex_main_document_attribute_status SELECT * FROM main.codex_main_document_attribute_authors;
INSERT INTO main.codex_main_document_attribute_category SELECT * FROM main.codex_main_document_attribute_authors;
INSERT INTO main.codex_main_document_attribute_reserved SELECT * FROM main.codex_main_document_attribute_authors;
UPDATE main.codex_main_document_attribute_types SET caption = 'Law type ' || id;

INSERT INTO main.codex_summary (data_id, row_creation_date, row_modification_date, row_access, row_status, row_visible, id, db_state,
    db_state2, main_quantity, history_quantity, last_update)
VALUES (gen_random_uuid(), now(), now(), 0, 0, 1, 0, timestamp '2024-05-01 10:00', timestamp '2024-05-02 10:00', 3, 2, gen_random_uuid());

-- The same rows for CGL (laws_) and DRADEVO (int_).
INSERT INTO main.laws_main_documents SELECT * FROM main.codex_main_documents;
UPDATE main.laws_main_documents SET id = id + 100, caption = caption || ' (CGL)';
INSERT INTO main.int_main_documents SELECT * FROM main.codex_main_documents;
UPDATE main.int_main_documents SET id = id + 200, caption = caption || ' (DRADEVO)';
INSERT INTO main.laws_history_documents SELECT * FROM main.codex_history_documents;
UPDATE main.laws_history_documents SET id = id + 100, motherdocument_id = motherdocument_id + 100;
INSERT INTO main.int_history_documents SELECT * FROM main.codex_history_documents;
UPDATE main.int_history_documents SET id = id + 200, motherdocument_id = motherdocument_id + 200;
INSERT INTO main.laws_main_document_attribute_authors SELECT * FROM main.codex_main_document_attribute_authors;
INSERT INTO main.laws_main_document_attribute_types SELECT * FROM main.codex_main_document_attribute_types;
INSERT INTO main.laws_main_document_attribute_subjects SELECT * FROM main.codex_main_document_attribute_subjects;
INSERT INTO main.laws_main_document_attribute_words SELECT * FROM main.codex_main_document_attribute_words;
INSERT INTO main.laws_main_document_attribute_status SELECT * FROM main.codex_main_document_attribute_status;
INSERT INTO main.laws_main_document_attribute_category SELECT * FROM main.codex_main_document_attribute_category;
INSERT INTO main.laws_main_document_attribute_reserved SELECT * FROM main.codex_main_document_attribute_reserved;
INSERT INTO main.int_main_document_attribute_authors SELECT * FROM main.codex_main_document_attribute_authors;
INSERT INTO main.int_main_document_attribute_types SELECT * FROM main.codex_main_document_attribute_types;
INSERT INTO main.int_main_document_attribute_subjects SELECT * FROM main.codex_main_document_attribute_subjects;
INSERT INTO main.int_main_document_attribute_words SELECT * FROM main.codex_main_document_attribute_words;
INSERT INTO main.int_main_document_attribute_status SELECT * FROM main.codex_main_document_attribute_status;
INSERT INTO main.int_main_document_attribute_category SELECT * FROM main.codex_main_document_attribute_category;
INSERT INTO main.int_main_document_attribute_reserved SELECT * FROM main.codex_main_document_attribute_reserved;
INSERT INTO main.laws_summary SELECT * FROM main.codex_summary;
UPDATE main.laws_summary SET main_quantity = 13;
INSERT INTO main.int_summary SELECT * FROM main.codex_summary;
UPDATE main.int_summary SET main_quantity = 23;

UPDATE main.codex_main_documents SET full_text_search_vector = to_tsvector('simple', plain_text);
UPDATE main.laws_main_documents SET full_text_search_vector = to_tsvector('simple', plain_text);
UPDATE main.int_main_documents SET full_text_search_vector = to_tsvector('simple', plain_text);
