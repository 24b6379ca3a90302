-- rental: schema of the separate blob database, named <main database>_blob
-- (Common.GetBlobDatabaseInfo; used by LoadBlobData, LoadBlobDataTable, SaveBlobData,
-- SaveBlobDataTable, DeleteBlobList and FileGridControl).

-- Attached files
CREATE TABLE FileBlob (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  blob_key varchar(255) NOT NULL DEFAULT '',
  blob_name varchar(255) NOT NULL DEFAULT '',
  blob_remark longtext NULL,
  blob_auto_id bigint NOT NULL DEFAULT -1,
  blob_data longblob NULL,
  blob_timestamp datetime NULL,
  blob_index int NOT NULL DEFAULT 0,
  blob_size decimal(18,4) NOT NULL DEFAULT 0
);
