-- Schema SELNETEC and the Oracle system objects the given SQL names.
CREATE SCHEMA IF NOT EXISTS selnetec;
CREATE SCHEMA IF NOT EXISTS sys;

-- SELECT SYSDATE FROM SYS.DUAL: the server's time.
CREATE OR REPLACE VIEW sys.dual AS
SELECT 'X'::varchar AS dummy, localtimestamp(0) AS sysdate;

-- The columns of the tables, named as Oracle names them (upper case).
CREATE OR REPLACE VIEW sys.all_tab_columns AS
SELECT upper(table_schema)::varchar AS owner,
       upper(table_name)::varchar AS table_name,
       upper(column_name)::varchar AS column_name,
       upper(data_type)::varchar AS data_type,
       ordinal_position::integer AS column_id
FROM information_schema.columns;
