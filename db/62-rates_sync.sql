-- The rate synchronisation tasks (Synchronize rates): the rates of a gateway group in one
-- direction (0 client, 1 supplier) to synchronise from a date, from old to new (sync_mode 0) or
-- from new to old (1).
CREATE SEQUENCE IF NOT EXISTS selnetec.rates_sync_seq;
CREATE TABLE IF NOT EXISTS selnetec.rates_sync (
    sync_id   numeric PRIMARY KEY DEFAULT nextval('selnetec.rates_sync_seq'),
    sync_mode numeric NOT NULL,
    gwgr_id   numeric NOT NULL REFERENCES selnetec.gateway_groups (gwgr_id),
    direction numeric NOT NULL,
    sync_from timestamp NOT NULL,
    updated   timestamp NOT NULL DEFAULT localtimestamp
);
