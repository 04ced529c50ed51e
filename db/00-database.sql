-- The role and the database the program connects to. Run by the server's superuser in database
-- postgres; the other scripts run in database selnetec as role selnetec.
SELECT 'CREATE ROLE selnetec LOGIN PASSWORD ''selnetec'''
WHERE NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'selnetec') \gexec

SELECT 'CREATE DATABASE selnetec OWNER selnetec'
WHERE NOT EXISTS (SELECT 1 FROM pg_database WHERE datname = 'selnetec') \gexec

-- Unqualified names resolve as for the Oracle user SELNETEC: its own schema, then the public
-- synonyms of the system views.
ALTER DATABASE selnetec SET search_path = selnetec, sys, public;
