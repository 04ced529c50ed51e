-- User-scope settings (SettingsContainer, SelnetecSettingsUtils): one value per user, namespace
-- and setting path.
CREATE TABLE IF NOT EXISTS selnetec.selnetec_settings (
    vst_user        varchar NOT NULL,
    vst_assembly_id varchar NOT NULL,
    vst_name        varchar NOT NULL,
    vst_value       varchar,
    PRIMARY KEY (vst_user, vst_assembly_id, vst_name)
);

CREATE SCHEMA IF NOT EXISTS selnetec_client_utils;

-- Writes one setting: adds the row or replaces its value.
CREATE OR REPLACE FUNCTION selnetec_client_utils.set_settings(set_user varchar, assembly varchar, name varchar, value varchar)
RETURNS void
LANGUAGE sql AS $$
    INSERT INTO selnetec.selnetec_settings (vst_user, vst_assembly_id, vst_name, vst_value)
    VALUES (set_user, assembly, name, value)
    ON CONFLICT (vst_user, vst_assembly_id, vst_name) DO UPDATE SET vst_value = excluded.vst_value
$$;
