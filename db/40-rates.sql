-- The rates and what they refer to (RatesDataSet, the rates applications of 003): operators and
-- their contacts, gateway groups, the reference codes, billing increments (roundings),
-- currencies, time frames, the rates themselves, and the rate changes with their messages.
CREATE TABLE IF NOT EXISTS selnetec.contacts (
    cnt_id              numeric PRIMARY KEY,
    cnt_op_id           numeric NOT NULL,
    cnt_surname         varchar(100) NOT NULL,
    cnt_name            varchar(100),
    cnt_middlename      varchar(100),
    cnt_type            numeric,
    cnt_position        varchar(100),
    cnt_birthday        timestamp,
    cnt_icq             numeric,
    cnt_email           varchar(100),
    created             timestamp NOT NULL DEFAULT localtimestamp,
    updated             timestamp NOT NULL DEFAULT localtimestamp,
    updater             varchar(30) NOT NULL DEFAULT current_user,
    author              varchar(30) NOT NULL DEFAULT current_user,
    cnt_address         varchar(255),
    cnt_msn             varchar(100),
    cnt_comment         varchar(1024),
    cnt_type_str        varchar(100),
    cnt_basic_phone_str varchar(100),
    cnt_department      varchar(100)
);

-- The sale, RE and pay contacts are contact ids (0 where there is none).
CREATE TABLE IF NOT EXISTS selnetec.operators (
    op_id                      numeric PRIMARY KEY,
    op_fact_name               varchar(100),
    op_fact_addr               varchar(1000),
    op_active                  numeric,
    created                    timestamp NOT NULL DEFAULT localtimestamp,
    updated                    timestamp NOT NULL DEFAULT localtimestamp,
    updater                    varchar(30) NOT NULL DEFAULT current_user,
    author                     varchar(30) NOT NULL DEFAULT current_user,
    op_country                 varchar(30),
    op_is_test                 numeric,
    op_last_time_limit         numeric,
    op_last_time_limit_updated timestamp,
    op_orig_ability            numeric,
    op_orig_ability_updated    timestamp,
    op_saldo                   numeric,
    op_comment                 varchar(1024),
    op_daylight_saving         integer,
    op_time_zone_id            integer,
    op_sale_man_id             numeric NOT NULL,
    op_re_man_id               numeric NOT NULL,
    op_pay_man_id              numeric NOT NULL,
    op_iocit_city_name         varchar(255),
    op_street                  varchar(255),
    op_zip_code                varchar(30)
);

-- An operator's products: its rates are kept per gateway group.
CREATE TABLE IF NOT EXISTS selnetec.gateway_groups (
    gwgr_id           numeric PRIMARY KEY,
    gwgr_op_id        numeric NOT NULL REFERENCES selnetec.operators (op_id),
    gwgr_name         varchar(50) NOT NULL,
    created           timestamp NOT NULL DEFAULT localtimestamp,
    updated           timestamp NOT NULL DEFAULT localtimestamp,
    updater           varchar(30) NOT NULL DEFAULT current_user,
    author            varchar(30) NOT NULL DEFAULT current_user,
    gwgr_pop_id       numeric,
    gwgr_implicit     smallint NOT NULL DEFAULT 0,
    gwgr_traffic_type smallint NOT NULL DEFAULT 0,
    gwgr_sort_id      smallint NOT NULL DEFAULT 0,
    gwgr_sale_man_id  numeric
);

-- The reference codes: a dial code belongs to the longest code it starts with.
CREATE TABLE IF NOT EXISTS selnetec.codes (
    cod_id      numeric PRIMARY KEY,
    cod_code    numeric NOT NULL,
    cod_country varchar(100),
    cod_region  varchar(100),
    cod_type    varchar(100),
    updated     timestamp NOT NULL DEFAULT localtimestamp
);

-- Billing increments: free time, minimum time and rounding period, in seconds.
CREATE TABLE IF NOT EXISTS selnetec.roundings (
    rounding_id numeric PRIMARY KEY,
    freetime    numeric NOT NULL,
    mintime     numeric NOT NULL,
    rperiod     numeric NOT NULL,
    description varchar(100) NOT NULL,
    created     timestamp NOT NULL DEFAULT localtimestamp,
    updated     timestamp NOT NULL DEFAULT localtimestamp
);

CREATE TABLE IF NOT EXISTS selnetec.currency_types (
    currency_id         numeric,
    currency_code       varchar(16) PRIMARY KEY,
    description         varchar(100),
    currency_print_code varchar(16)
);

CREATE TABLE IF NOT EXISTS selnetec.currency_rates (
    currency_rate_id numeric PRIMARY KEY,
    currency_code    varchar(16) NOT NULL REFERENCES selnetec.currency_types (currency_code),
    dbegin           timestamp NOT NULL,
    dend             timestamp NOT NULL,
    rate             numeric NOT NULL,
    created          timestamp NOT NULL DEFAULT localtimestamp,
    updated          timestamp NOT NULL DEFAULT localtimestamp,
    updater          varchar(30) NOT NULL DEFAULT current_user,
    author           varchar(30) NOT NULL DEFAULT current_user
);

-- The week's time frames a price applies in: 336 half hours, '1' where it applies.
CREATE SEQUENCE IF NOT EXISTS selnetec.rates_timeframes_seq;
CREATE TABLE IF NOT EXISTS selnetec.rates_timeframes (
    timeframes_id numeric PRIMARY KEY DEFAULT nextval('selnetec.rates_timeframes_seq'),
    timeframes    varchar(336) NOT NULL UNIQUE
);

-- A rate of a gateway group for a dial code, in one direction (0 client, 1 supplier), from its
-- start date until its end date (none: open). change_id is the change that made it.
CREATE SEQUENCE IF NOT EXISTS selnetec.rates_seq;
CREATE TABLE IF NOT EXISTS selnetec.rates (
    rate_id           numeric PRIMARY KEY DEFAULT nextval('selnetec.rates_seq'),
    gwgr_id           numeric NOT NULL REFERENCES selnetec.gateway_groups (gwgr_id),
    direction         numeric NOT NULL,
    dial_code         numeric NOT NULL,
    currency_code     varchar(16),
    billing_increment numeric,
    connection_fee    numeric,
    applicable_taxes  numeric,
    charging_type     numeric,
    start_date        timestamp NOT NULL,
    end_date          timestamp,
    price1            numeric,
    price2            numeric,
    price3            numeric,
    price4            numeric,
    price5            numeric,
    timeframes_id     numeric REFERENCES selnetec.rates_timeframes (timeframes_id),
    properties        numeric,
    notes             varchar(256),
    cscd              varchar(2048),
    created           timestamp NOT NULL DEFAULT localtimestamp,
    updated           timestamp NOT NULL DEFAULT localtimestamp,
    author            varchar(256) NOT NULL DEFAULT current_user,
    updater           varchar(256) NOT NULL DEFAULT current_user,
    change_id         numeric
);
CREATE INDEX IF NOT EXISTS rates_code ON selnetec.rates (gwgr_id, direction, dial_code, start_date);

-- A change to the rates of a gateway group (an import, a merge, an edit): the values a dial code
-- gets from its start date, what it had before (prev_*), what the source said (source_*).
-- change_condition: 0 not checked, 1 errors, 2 warnings, 3 ready, 4 applied.
CREATE SEQUENCE IF NOT EXISTS selnetec.rates_changes_seq;
CREATE TABLE IF NOT EXISTS selnetec.rates_changes (
    change_id                numeric PRIMARY KEY DEFAULT nextval('selnetec.rates_changes_seq'),
    gwgr_id                  numeric NOT NULL,
    direction                numeric NOT NULL,
    dial_code                numeric,
    ref_description          varchar(512),
    cs_description           varchar(512),
    cell_origin              varchar(64),
    currency_code            varchar(16),
    billing_increment        numeric,
    connection_fee           numeric,
    applicable_taxes         numeric,
    charging_type            numeric,
    start_date               timestamp,
    end_date                 timestamp,
    price1                   numeric,
    price2                   numeric,
    price3                   numeric,
    price4                   numeric,
    price5                   numeric,
    timeframes               varchar(336),
    properties               numeric,
    notes                    varchar(256),
    change_type              varchar(32),
    change_mode              numeric,
    change_condition         numeric NOT NULL DEFAULT 0,
    prev_rate_id             numeric,
    prev_dial_code           numeric,
    prev_cs_description      varchar(512),
    prev_currency_code       varchar(16),
    prev_billing_increment   numeric,
    prev_connection_fee      numeric,
    prev_applicable_taxes    numeric,
    prev_charging_type       numeric,
    prev_start_date          timestamp,
    prev_end_date            timestamp,
    prev_price1              numeric,
    prev_price2              numeric,
    prev_price3              numeric,
    prev_price4              numeric,
    prev_price5              numeric,
    prev_timeframes          varchar(336),
    prev_properties          numeric,
    prev_notes               varchar(256),
    source_direction         numeric,
    source_description       varchar(512),
    source_cs_description    varchar(512),
    source_cscd_country      varchar(100),
    source_cscd_area         varchar(100),
    source_cscd_type         varchar(100),
    source_currency_code     varchar(16),
    source_billing_increment varchar(64),
    source_connection_fee    numeric,
    source_applicable_taxes  numeric,
    source_charging_type     numeric,
    source_start_date        timestamp,
    source_end_date          timestamp,
    source_price1            numeric,
    source_price2            numeric,
    source_price3            numeric,
    source_price4            numeric,
    source_price5            numeric,
    source_timeframes        varchar(336),
    source_properties        numeric,
    source_notes             varchar(256),
    source_change_type       varchar(32),
    aux1                     varchar(256),
    aux2                     varchar(256),
    aux3                     varchar(256),
    aux4                     varchar(256),
    aux5                     varchar(256),
    aux6                     varchar(256),
    aux7                     varchar(256),
    aux8                     varchar(256),
    aux9                     varchar(256),
    aux10                    varchar(256),
    created                  timestamp NOT NULL DEFAULT localtimestamp
);

-- What checking or applying a change found: result codes 1000-1999 are errors, 2000-2999
-- warnings.
CREATE TABLE IF NOT EXISTS selnetec.rates_changes_messages (
    change_id      numeric NOT NULL REFERENCES selnetec.rates_changes (change_id) ON DELETE CASCADE,
    result_code    numeric NOT NULL,
    result_message varchar(1024)
);
-- Each message is numbered (the rate editor's message list keys it).
ALTER TABLE selnetec.rates_changes_messages ADD COLUMN IF NOT EXISTS message_id bigserial;

-- Default values of the change parameters per gateway group and direction; '_EMPTY_' stands for
-- "any" dial code or country.
CREATE TABLE IF NOT EXISTS selnetec.rates_changes_default_values (
    gwgr_id   numeric NOT NULL,
    direction numeric NOT NULL,
    param     varchar(64) NOT NULL,
    dial_code varchar(64) NOT NULL,
    country   varchar(100) NOT NULL,
    value     varchar(1024),
    PRIMARY KEY (gwgr_id, direction, param, dial_code, country)
);

-- Each merge asked for: the rates of the source gateway group and direction merged into the
-- target's, by code (merge_mode 0) or by country (2), applied at once when auto_merge is 1.
CREATE TABLE IF NOT EXISTS selnetec.rates_merge (
    gwgr_id          numeric NOT NULL,
    direction        numeric NOT NULL,
    source_gwgr_id   numeric NOT NULL,
    source_direction numeric NOT NULL,
    merge_mode       numeric NOT NULL,
    auto_merge       numeric NOT NULL,
    dcheck           timestamp,
    updated          timestamp NOT NULL DEFAULT clock_timestamp()
);

-- The rates changed, kept for the transaction that changed them (the view
-- rates_rev_session_log shows the current transaction's).
CREATE TABLE IF NOT EXISTS selnetec.rates_rev_log (
    txid      bigint NOT NULL DEFAULT txid_current(),
    rate_id   numeric NOT NULL,
    gwgr_id   numeric NOT NULL,
    direction numeric NOT NULL,
    dial_code numeric NOT NULL,
    operation varchar(8) NOT NULL
);

CREATE OR REPLACE VIEW selnetec.rates_rev_session_log AS
SELECT l.rate_id, l.gwgr_id, l.direction, l.dial_code, l.operation
FROM selnetec.rates_rev_log l
WHERE l.txid = txid_current();
