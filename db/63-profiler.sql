-- PROFILER: the SQL editor's Start and Stop profiler. PostgreSQL has no line profiler, so a run is
-- recorded (who, in which session, started, stopped) and no unit or line timings; v_profiler_result
-- lists the runs with the unit columns the editor reads left empty.
CREATE SEQUENCE IF NOT EXISTS selnetec.profiler_runs_seq;
CREATE TABLE IF NOT EXISTS selnetec.profiler_runs (
    runid     numeric PRIMARY KEY DEFAULT nextval('selnetec.profiler_runs_seq'),
    run_owner varchar(128) NOT NULL DEFAULT upper(current_user),
    run_pid   integer NOT NULL DEFAULT pg_backend_pid(),
    started   timestamp NOT NULL DEFAULT localtimestamp,
    stopped   timestamp
);

CREATE SCHEMA IF NOT EXISTS profiler;

-- Ends the session's open run, if any.
CREATE OR REPLACE FUNCTION profiler.stop_profiler()
RETURNS void
LANGUAGE sql AS $$
    UPDATE selnetec.profiler_runs SET stopped = localtimestamp
    WHERE run_pid = pg_backend_pid() AND stopped IS NULL
$$;

-- Starts a run in this session; one still open here ends first.
CREATE OR REPLACE FUNCTION profiler.start_profiler()
RETURNS void
LANGUAGE sql AS $$
    SELECT profiler.stop_profiler();
    INSERT INTO selnetec.profiler_runs DEFAULT VALUES;
$$;

CREATE OR REPLACE VIEW selnetec.v_profiler_result AS
SELECT runid, run_owner, started, stopped,
       ''::varchar AS unit_owner, ''::varchar AS unit_type, ''::varchar AS unit_name, 0::numeric AS _line_
FROM selnetec.profiler_runs
ORDER BY runid DESC;

-- The stored source line by line, each function a unit: owner its schema, name the function.
CREATE OR REPLACE VIEW sys.all_source AS
SELECT upper(n.nspname)::varchar AS owner, upper(p.proname)::varchar AS name, 'FUNCTION'::varchar AS type,
       s.line::numeric AS line, (s.text || E'\n')::varchar AS text
FROM pg_proc p
JOIN pg_namespace n ON n.oid = p.pronamespace
CROSS JOIN LATERAL regexp_split_to_table(rtrim(pg_get_functiondef(p.oid), E'\n'), E'\n') WITH ORDINALITY AS s(text, line)
WHERE p.prokind = 'f' AND n.nspname NOT IN ('pg_catalog', 'information_schema');
